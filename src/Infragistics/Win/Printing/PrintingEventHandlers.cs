/*
 * Declares COM-visible handler signatures for three printing stages: header or footer, page body,
 * and whole page. Each stage has a Printing and a Printed pair, and each handler takes the sender
 * and its own event-args type.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Win.Printing
{
    [ComVisible(true)]
    public delegate void HeaderFooterPrintedEventHandler(object sender, HeaderFooterPrintedEventArgs e);

    [ComVisible(true)]
    public delegate void HeaderFooterPrintingEventHandler(object sender, HeaderFooterPrintingEventArgs e);

    [ComVisible(true)]
    public delegate void PageBodyPrintedEventHandler(object sender, PageBodyPrintedEventArgs e);

    [ComVisible(true)]
    public delegate void PageBodyPrintingEventHandler(object sender, PageBodyPrintingEventArgs e);

    [ComVisible(true)]
    public delegate void PagePrintedEventHandler(object sender, PagePrintedEventArgs e);

    [ComVisible(true)]
    public delegate void PagePrintingEventHandler(object sender, PagePrintingEventArgs e);
}
