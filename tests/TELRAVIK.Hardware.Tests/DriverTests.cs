/*
 * Tests that the hardware loaders find driver classes in the program's folder, and that card
 * devices go into and out of use both through CardIdentifyEquips directly and through the set-up
 * dialogs. The constructor deletes the saved device list and reloads the devices, so each test
 * starts with no device in use. The dialog test drives modal dialogs by registering handlers with
 * Ui.WhenShown before the click or ShowDialog that opens them. It answers message boxes with
 * Ui.WhenMessage before the click that shows them.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TELRAVIK.Hardware.CardIdentify;
using TELRAVIK.Hardware.GSMModem;
using TELRAVIK.Hardware.Softdog;
using Xunit;

namespace TELRAVIK.Hardware.Tests
{
    /// <summary>The loaders find the driver stand-ins built into the tests' folder.</summary>
    public class DriverTests
    {
        public DriverTests()
        {
            // xUnit builds a new instance for each test, so this runs before every test.
            // File.Delete does nothing when the file is absent. Removing cardIdentifys.xml keeps
            // devices added by an earlier test from being read back by Load.
            File.Delete(Path.Combine(Application.StartupPath, "cardIdentifys.xml"));
            Ui.Run(() => CardIdentifyEquips.Load(Ui.Host));
        }

        [Fact]
        public void GSMModemDriverIsFoundInTheProgramsFolderOnly()
        {
            // With no argument, GetGSMModem searches the program's folder and finds exactly one
            // modem type there. Given a folder with no driver in it, it returns null instead of
            // throwing.
            Assert.Equal("StandinGSMModem", GSMModemLinker.GetGSMModem().GetType().Name);
            // A new Guid name gives a folder that is certain to be empty.
            string empty = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            Assert.Null(GSMModemLinker.GetGSMModem(empty));
        }

        [Fact]
        public void DongleFinderIsFoundAndFindsNoDongle()
        {
            // Only the result's shape is checked: with no dongle attached, the finder returns a
            // non-null, empty array.
            ISoftdog[] dongles = SoftdogFinders.FindSoftdogs("secret");
            Assert.NotNull(dongles);
            Assert.Empty(dongles);
        }

        [Fact]
        public void CardDevicesAreListedAndTakenIntoAndOutOfUse()
        {
            // Exactly one scanner type is known. Its Name is the full type name, and IsUsing takes
            // that name.
            Explanation info = Assert.Single(CardIdentifyEquips.AllScannerInfos);
            Assert.Equal("TELRAVIK.Hardware.CardIdentify.FolderScanner.FolderScanner", info.Name);
            Assert.Empty(CardIdentifyEquips.UseScanners);
            Assert.False(CardIdentifyEquips.IsUsing(info.Name));

            Ui.Run(() => CardIdentifyEquips.AddUsing(info));
            Assert.True(CardIdentifyEquips.IsUsing(info.Name));
            ICardIdentifyEquipment scanner = Assert.Single(CardIdentifyEquips.UseScanners);
            // Once in use, the device reports its own display name, which differs from the
            // Explanation name used to find it.
            Assert.Equal("文件夹扫描仪", scanner.EquipmentName);

            Ui.Run(() => CardIdentifyEquips.RemoveUsing(scanner));
            Assert.False(CardIdentifyEquips.IsUsing(info.Name));
            Assert.Empty(CardIdentifyEquips.UseScanners);
        }

        [Fact]
        public void SetUpDialogAddsAndRemovesDevices()
        {
            string message = null;
            bool added = false, removed = false;
            Ui.Run(() =>
            {
                // The handler is registered before the ShowDialog below. That dialog is modal, so
                // code after ShowDialog runs only once the dialog has closed.
                Ui.WhenShown<CardEquipSetDlg>(set =>
                {
                    ListView list = Ui.Field<ListView>(set, "lvwEquips");
                    Assert.Empty(list.Items);
                    // Pressing set-parameters with nothing selected shows a message. The OK answer
                    // is queued first so that the message box closes instead of blocking.
                    Ui.WhenMessage(DialogResult.OK, text => message = text);
                    Ui.Click(set, "btnSetParam");
                    Assert.Equal("请选择一个设备！", message);

                    Ui.WhenShown<AllCardEquipDlg>(all =>
                    {
                        ListBox equips = Ui.Field<ListBox>(all, "lstAllEquips");
                        // Each type not yet in use is listed as its name followed by a fixed
                        // suffix, so this first opening shows one entry.
                        Assert.Equal("TELRAVIK.Hardware.CardIdentify.FolderScanner.FolderScanner识别设备。", Assert.Single(equips.Items).ToString());
                        Ui.WhenMessage(DialogResult.OK, text => message = text);
                        Ui.Click(all, "btnOnOk");
                        // Pressing OK with no selection shows a message and leaves the dialog
                        // open. Only the second OK, after index 0 is selected, closes it and adds
                        // the device.
                        Assert.Equal("请选择一个证件扫描/识别设备。", message);
                        Assert.True(all.Visible);
                        equips.SelectedIndex = 0;
                        Ui.Click(all, "btnOnOk");
                    });
                    Ui.Click(set, "btnAddEquip");
                    ListViewItem item = Assert.Single(list.Items.Cast<ListViewItem>());
                    Assert.Equal("文件夹扫描仪", item.Text);
                    Assert.StartsWith("读取文件夹中最新的图片：", item.SubItems[1].Text);
                    Assert.Equal("1.0.0.0", item.SubItems[2].Text);
                    added = set.IsUseEquipChanged;
                    Ui.Click(set, "btnCloseWin");
                });
                new CardEquipSetDlg().ShowDialog();

                // On the second opening the device is already in use, so the all-devices list is
                // empty. Cancelling it leaves IsUseEquipChanged false.
                Ui.WhenShown<CardEquipSetDlg>(set =>
                {
                    ListView list = Ui.Field<ListView>(set, "lvwEquips");
                    Ui.WhenShown<AllCardEquipDlg>(all =>
                    {
                        Assert.Empty(Ui.Field<ListBox>(all, "lstAllEquips").Items);
                        Ui.Click(all, "btnOnCancel");
                    });
                    Ui.Click(set, "btnAddEquip");
                    Assert.False(set.IsUseEquipChanged);

                    list.Items[0].Selected = true;
                    // Answering No to the confirmation keeps the device in the list. The Yes
                    // answer that follows removes it and captures the confirmation text, which
                    // names the device's display name.
                    Ui.WhenMessage(DialogResult.No);
                    Ui.Click(set, "btnRemoveEquip");
                    Assert.Single(list.Items);
                    Ui.WhenMessage(DialogResult.Yes, text => message = text);
                    Ui.Click(set, "btnRemoveEquip");
                    Assert.Equal("您确实不再使用 文件夹扫描仪 设备吗？", message);
                    Assert.Empty(list.Items);
                    removed = set.IsUseEquipChanged;
                    Ui.Click(set, "btnCloseWin");
                });
                new CardEquipSetDlg().ShowDialog();
            });
            Assert.True(added);
            Assert.True(removed);
            // Checked after Ui.Run returns, this shows that removing the device through the dialog
            // also reached CardIdentifyEquips.
            Assert.Empty(CardIdentifyEquips.UseScanners);
        }
    }
}
