/*
 * Moves raw byte packets over a USB device with bulk transfers. The send overloads write a byte
 * range with WriteBulk, and ReadPacket reads into a buffer of the maximum packet size and returns
 * a copy trimmed to the bytes received.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data.Common;
using SmsService.DeviceController;
using SmsService.Utils;
using SmsService.DBControl;
namespace SmsService.SmsServer {
  public class PackManager {
    public enum Step : int {
      Idle = 0,
      PendingSend,
      Sending,
      PendingRead,
      Reading
    }
    DateTime _dateLastOp;
    UsbDeviceControler _dev;
#region commands
    public Step Status {
      get { return _currentStep; }
    }
    Step _currentStep;
    public byte PacketOrder;
    public void Resume () {
      switch (_currentStep) {
      case Step.Idle :
        break;
      case Step.PendingSend :
        break;
      case Step.Sending :
        break;
      case Step.PendingRead :
        break;
      case Step.Reading :
        break;
      }
    }
#endregion
    List<SmsDataPacket> _outPipe = new List<SmsDataPacket> ();
    List<SmsDataPacket> _inPipe = new List<SmsDataPacket> ();
    public PackManager () {
    }
    public PackManager (UsbDeviceControler dev) {
      _dev = dev;
    }
    /// <summary>
    /// Replaces the stored device; the overloads that take a device argument use that argument
    /// instead.
    /// </summary>
    public void AttachDevice (UsbDeviceControler dv) {
      _dev = dv;
    }
    public void SendPacket (PacketType tp, byte[] arr = null) {
      if ( arr == null )
        arr = new byte[0];
      SmsDataPacket p = new SmsDataPacket ();
    }
    /// <summary>
    /// Sends the whole array, so arr must not be null, since arr.Length is read first.
    /// </summary>
    public bool SendPacket (UsbDeviceControler dev, byte[] arr) {
      return SendPacket (dev, arr, 0, arr.Length);
    }
    /// <summary>
    /// Reports success exactly as WriteBulk returns it.
    /// </summary>
    public bool SendPacket (UsbDeviceControler dev, byte[] arr, int index, int length) {
      return dev.WriteBulk (arr, index, length);
    }
    public byte[] ReadPacket (UsbDeviceControler dev) {
      byte[] ret = new byte[SmsPacket.MaxPacketSize];
      int recv = dev.ReadBulk (ret);
      // A count of -1 means the read failed, and the caller gets null; a count of 20 gives a
      // 20-byte array.
      if ( recv != -1 ) {
        byte[] ret2 = new byte[recv];
        Array.ConstrainedCopy (ret, 0, ret2, 0, recv);
        return ret2;
      }
      return null;
    }
  }
}
