using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class VectirControlTests
    {
        [Fact]
        public void DialogSendsCommandCodesThenOk()
        {
            using (RecordingHost host = new RecordingHost())
            {
                VectirCntrlDLL plugin = new VectirCntrlDLL();
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form =>
                {
                    DialogDriver.Click(form, "btnEnableNxtGrp");
                    DialogDriver.Click(form, "btnShowBtnName");
                    DialogDriver.Click(form, "btnOk");
                });
                Assert.Equal(109, result);
                Assert.Equal(new long[] { 'd', 'a', 109 }, host.Codes);
            }
        }

        [Fact]
        public void CancelSends111()
        {
            using (RecordingHost host = new RecordingHost())
            {
                VectirCntrlDLL plugin = new VectirCntrlDLL();
                int result = DialogDriver.Run(plugin.ShowPluginDialog, form => DialogDriver.Click(form, "btnCancel"));
                Assert.Equal(111, result);
                Assert.Equal(new long[] { 111 }, host.Codes);
            }
        }

        [Fact]
        public void PluginShowsItsIconAndRunsNothingItself()
        {
            VectirCntrlDLL plugin = new VectirCntrlDLL();
            Assert.NotNull(plugin.Icon);
            Assert.Equal(5004u, plugin.PluginID);
            Assert.Equal(1, plugin.PluginType);
            Assert.Equal(0, plugin.RunPluginCmnd('d'));
        }
    }
}
