// Stand-in for the seal (postil) ActiveX control, a device control not rebuilt: only its type is used.
using System.Windows.Forms;

namespace AxHWTDPOSTILLib
{
    public class AxHWTDPostil : Control
    {
    }
}
