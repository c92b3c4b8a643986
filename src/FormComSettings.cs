using System.Windows.Forms;
namespace AtomConfigurator
{
    public partial class FormComSettings : Form
    {
    }
}
