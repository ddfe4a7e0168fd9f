/*
 * Tests of the licence paths from the main window: an entered key is refused and the edition stays
 * Free and Not Activated, and Buy Now passes the product's buy URL to the system.
 */
using System;
using System.IO;
using Xunit;

namespace CaldeBex.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void Activate_KeyIsRefusedAndEditionStaysFree()
        {
            Ui.Run(ui =>
            {
                Form1 form = App.Start(ui);
                ui.When<BuyNowForm>(buy =>
                {
                    // The first click, with no key, gives the "enter your licence key" message;
                    // the second sends the key and gets LicenseServer.Refusal.
                    Ui.Click(buy, "btnActivate_Click");
                    Ui.Type(buy, "txtKey", "ABCD-EFGH-IJKL-MNOP");
                    Ui.Click(buy, "btnActivate_Click");
                    buy.Close();
                });
                Ui.Click(form, "btnActivateLi_Click");
                Assert.Equal(new[] { "Please enter your licence key.", Torvinia.Licensing.LicenseServer.Refusal }, ui.Messages);
                // Edition and licence status are read from the window's fields by name.
                Assert.Equal("Free", Ui.Get<string>(form, "oI9GlYwklM"));
                Assert.Equal("Not Activated", Ui.Get<Lisense>(form, "J46G7rJDAa").STATUS);
                Assert.EndsWith("[Not Activated]", form.Text);
            });
        }

        [Fact]
        public void BuyNow_HandsBuyUrlToTheSystem()
        {
            string bin = Sample.NewFolder();
            string opened = Path.Combine(bin, "opened.txt");
            // A fake xdg-open script writes its first argument to opened.txt; with its folder
            // first on PATH, the URL the program opens is written there and not passed to a
            // browser.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" > '" + opened + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            Ui.Run(ui =>
            {
                Form1 form = App.Start(ui);
                ui.When<BuyNowForm>(buy =>
                {
                    Ui.Click(buy, "btnBuy_Click");
                    buy.Close();
                });
                Ui.Click(form, "btnBuyNow_Click");
                // The script may run after the click returns, so the test waits until the file has
                // content.
                ui.WaitFor(() => File.Exists(opened) && File.ReadAllText(opened).Length > 0);
            });
            // Trim removes the line break that echo adds.
            Assert.Equal(Program.LoadProduct().pd_buyurl, File.ReadAllText(opened).Trim());
        }
    }
}
