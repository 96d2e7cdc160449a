/*
 * Extends a text-file trace listener so that a single-digit category from 0 to 9 sets the indent
 * level instead of being printed, and byte arrays are written as hex dumps. Both WriteLine
 * overrides share this digit rule. Any other category keeps the base output, except that a byte
 * array is written as the category text followed by its bytes.
 */
using System;
using System.Diagnostics;
using System.IO;
namespace Detector_Tools
{
  class CustomTraceListener : TextWriterTraceListener
  {
    public CustomTraceListener(string File)
      : base(File)
    {
    }
    public CustomTraceListener(string File, string Name)
      : base(File, Name)
    {
    }
    public override void WriteLine(object obj, string category)
    {
      switch (category)
      {
        case "0":
        case "1":
        case "2":
        case "3":
        case "4":
        case "5":
        case "6":
        case "7":
        case "8":
        case "9":
          // Converting "3" gives an indent of 3. The level stays set for later writes, since
          // nothing here resets it.
          IndentLevel = Convert.ToInt32(category);
          // A byte array's ToString gives its type name, so this matches byte arrays; a null obj
          // falls through to the plain write.
          if (obj != null && obj.ToString() == "System.Byte[]")
          { // push out hexdump
            Byte[] buffer = (Byte[])obj;
            for (int i = 0; i < buffer.Length; i++)
            {
              // Each byte becomes two lowercase hex digits and a space, so {0x0A, 0xFF} writes "0a
              // ff ". The following WriteLine("") ends the line.
              Write(string.Format("{0:x2} ", buffer[i]));
            }
            base.WriteLine("");
          }
          else
          { // display with no category
            base.WriteLine(obj);
          }
          break;
        default:
          if (obj != null && obj.ToString() == "System.Byte[]")
          { // push out hexdump
            Byte[] buffer = (Byte[])obj;
            // The category text comes directly before the first byte, with no separator.
            Write(category);
            for (int i = 0; i < buffer.Length; i++)
            {
              Write(string.Format("{0:x2} ", buffer[i]));
            }
            base.WriteLine("");
          }
          else
          { // display as per original
            base.WriteLine(obj, category);
          }
          break;
      }
    }
    public override void WriteLine(string message, string category)
    {
       switch (category)
      {
        case "0":
        case "1":
        case "2":
        case "3":
        case "4":
        case "5":
        case "6":
        case "7":
        case "8":
        case "9":
          // This is the same digit rule for string messages: the digit becomes the indent and is
          // never written out.
          IndentLevel = Convert.ToInt32(category);
          base.WriteLine(message);
          break;
        default:
          base.WriteLine(message, category);
          break;
      }
    } 
  }
}
