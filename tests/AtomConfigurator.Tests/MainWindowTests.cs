using System.Windows.Forms;
using Xunit;

namespace AtomConfigurator.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void ConnectFillsTheFormFromTheDetector()
        {
            using (new Detector())
            {
                FormMainView form = App.MainWindow();
                try
                {
                    App.Connect(form);
                    Assert.Equal("ATOM", App.Field<TextBox>(form, "tbTypeDevice").Text);
                    Assert.Equal("12345", App.Field<TextBox>(form, "Lite_textBox_serial").Text);
                    Assert.Equal(20.0m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit1").Value);
                    Assert.Equal(40.0m, App.Field<NumericUpDown>(form, "Lite_numericUpDown_limit2").Value);
                    Assert.Contains("Порт: " + Detector.PortName, App.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel_current_com").Text);
                }
                finally { App.Stop(form); }
            }
        }
    }
}
