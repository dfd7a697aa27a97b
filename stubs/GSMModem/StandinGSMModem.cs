// Stand-in for a GSM modem driver plug-in (TELRAVIK.Hardware.GSMModem.<name>.dll): this machine has
// no modem, so the driver is a plain IGSMModem that GSMModemLinker can find and create.
namespace TELRAVIK.Hardware.GSMModem.Standin
{
    public class StandinGSMModem : IGSMModem
    {
    }
}
