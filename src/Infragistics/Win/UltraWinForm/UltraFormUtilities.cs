namespace Infragistics.Win.UltraWinForm
{
    using System;
    using System.Drawing;
    using System.IO;



    internal class UltraFormUtilities
    {	
        /// <summary>
        /// Both outputs are null if every conversion fails; all exceptions are swallowed. When
        /// imageStream is returned it backs the image and must stay open while the image is in use.
        /// </summary>
        internal static void GetImageFromIcon( Icon icon, Size imageSize, out Image image, out Stream imageStream )
        {
            image			= null;
            imageStream		= null;

            try
            {
                bool convertIconFailed = true;

                // if the image size given is not the same as the icon's default image size, 
                // try to create an icon of the desired size and then convert it to an image
                if ( icon.Size != imageSize )
                {
                    try 
                    {
                        Icon sizedIcon = new Icon(icon, imageSize);
                        // The size check shows whether the sized constructor actually picked a
                        // different image; if it did not, the stream route is used instead.
                        if (sizedIcon.Size != icon.Size)
                        {
                            image = sizedIcon.ToBitmap();
                            convertIconFailed = false;
                        }

                        // The size check shows whether the sized constructor actually picked a
                        // different image; if it did not, the stream route is used instead.
                        if (sizedIcon != icon)
                            sizedIcon.Dispose();
                    }
                    catch {}
                }

                if ( convertIconFailed )
                {
                    // save the icon to a stream
                    imageStream = new MemoryStream();
                    icon.Save( imageStream );

                    // set the position of the stream to the start so that the call to create
                    // the image will work
                    imageStream.Position			= 0;

                    try
                    {
                        image						= Image.FromStream( imageStream );
                    }
                    catch
                    {
                        // On failure the stream is closed and not returned, since the fallback
                        // images are not backed by it.
                        imageStream.Close();

                        // We'll resize the icon to 16x16 and convert that to an image if the icon size actually failed
                        // in which case we'll hang onto the smaller version
                        //
                        imageStream					= null;

                        Icon sizedIcon = null;

                        // resize the icon to 16x16
                        if (icon.Size.Width > 16)
                        {
                            try
                            {
                                sizedIcon					= new Icon( icon, new Size( 16, 16 ) );
                            }
                            catch {}
                        }

                        // if we got the resized icon, then create the image
                        if ( sizedIcon != null )
                        {
                            image			= sizedIcon.ToBitmap();

                            // We actually didn't create the icon so we should release it
                            //
                            sizedIcon.Dispose();
                        }
                            // otherwise, just create the image from the icon
                        else
                        {
                            image						= icon.ToBitmap();
                        }
                    }
                }
            }
            catch ( Exception )
            {
            }
        }
    }
}
