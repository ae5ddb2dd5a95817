/*
 * Holds one TcpClient connection shared by all callers.
 */
using AxMPACTIVEXLib;
using System.Windows.Forms;
using System.Net.Sockets;

namespace TelreTia.Devices.PreciaMolen
{
  public class PMLibrary
  {
    /// <summary>
    /// Static, so it is null until assigned.
    /// </summary>
    public static TcpClient TcpClient;

    public PMLibrary()
    {
    }
  }
}
