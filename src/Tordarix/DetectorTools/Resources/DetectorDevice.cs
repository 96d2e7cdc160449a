/*
 * Holds what is known about one connected detector: identity and serial number fields, record
 * layout, database versions, URL strings, two images, and a Hashtable of ProcessorInfo entries
 * that is reached through Processors or copied out by ProcessorArray.
 */
using System;
using System.Drawing;
using System.Collections;
using Tordarix.DetectorTools.Commands;

namespace Tordarix.DetectorTools.Resources
{
  public class DetectorDevice
  {
    public int ProductId { get; set; }
    public byte DeviceType { get; set; }
    public byte DivisionType { get; set; }   //Ku, K or Ka division
    public byte UnitRecordType { get; set; }
    public byte PackedRecordSize { get; set; }
    public int Status { get; set; }
    public string SerialNumber { get; set; }
    public string CompletSerialNumber { get; set; }
    public bool ValidSerialNumber { get; set; }
    public string MainURLString { get; set; }
    public string URLString { get; set; }
    public int NumRecordPages { get; set; }
    public int RecordsPerPage { get; set; }
    public int DBType { get; set; }
    public string UnitDBVersion { get; set; }
    public string CurrentDBVersion { get; set; }
    public Bitmap AdBanner { get; set; }
    public Bitmap ConnectionImage { get; set; }
    public Hashtable m_htProcessors;
      
    /// <summary>
    /// Strings start empty rather than null, so callers can read them without null checks; Status
    /// and RecordsPerPage start at int.MinValue rather than zero.
    /// </summary>
    public DetectorDevice()
    {
      DeviceType = 0;
      ProductId = 0;
      DivisionType = 0;
      UnitRecordType = 0;
      PackedRecordSize = 0;
      Status = int.MinValue;
      SerialNumber = string.Empty;
      CompletSerialNumber = string.Empty;
      ValidSerialNumber = false;
      MainURLString = string.Empty;
      URLString = string.Empty;
      RecordsPerPage = int.MinValue;
      RecordsPerPage = int.MinValue;
      m_htProcessors = new Hashtable();
    }

    public Hashtable Processors
    {
      get { return m_htProcessors; }
      set { m_htProcessors = value; }
    }

    public ProcessorInfo[] ProcessorArray
    {
      get
      {
        // The array follows Hashtable enumeration order, not insertion order. Every value must be
        // a ProcessorInfo or CopyTo throws, and a null assigned through Processors makes this
        // getter throw.
        ProcessorInfo[] arrProcessors = new ProcessorInfo[m_htProcessors.Count];
        m_htProcessors.Values.CopyTo(arrProcessors, 0);
        return arrProcessors;
      }
    }
  }
}
