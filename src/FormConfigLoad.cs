using System.Windows.Forms;
namespace AtomConfigurator
{
    public partial class FormConfigLoad : Form
    {
    }
}
