using System.Windows.Forms;
namespace AtomConfigurator
{
    public partial class FormCalibrate : Form
    {
        public Label label_status;
        public void ui_Reset() {}
        public void ui_StartCalib_4mA() {}
        public void ui_StartCalib_20mA() {}
        public void ui_StartCalib_C() {}
        public void ui_ContinueCalib_C() {}
        public void ui_FinishCalib_C() {}
        public void ui_StartCalib_Zero() {}
        public void ui_ContinueCalib_Zero() {}
        public void ui_StopCalib_Zero() {}
        public void ui_StartTest_4mA() {}
        public void ui_StartTest_20mA() {}
        public void ui_StartTest_XmA() {}
    }
}
