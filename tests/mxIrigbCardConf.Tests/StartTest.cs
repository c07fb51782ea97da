using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace mxIrigbCardConf.Tests
{
    public class StartTest
    {
        [Fact]
        public void StartListsTheInputPortsOfCard3()
        {
            Environment.SetEnvironmentVariable("MXIRIG_HWID", "3");
            var form = new FormMxIrigbConfig();
            form.Show();
            var ports = (ComboBox)form.Controls.Find("comboBoxInputPort", true).Single();
            Assert.Equal(new[] { "Fiber", "Port 1" }, ports.Items.Cast<string>());
            form.Close();
        }
    }
}
