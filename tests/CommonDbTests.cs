/*
 * Integration tests for label printing and mail sending that use the real database and real files.
 * LabelPrintTests seeds one inventory item, two customers, a packing rule and several stock rows
 * in its constructor. Each test calls label_print.print_BT with a barcode and a print type, then
 * reads back the labels written to bartender-print.log in the working folder. Dispose empties the
 * tables the tests write to. SendMailTests starts a temporary SMTP server on local port 10025 for
 * the success case; the failure case relies on nothing listening there and checks WMS.log instead.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Common;
using DBUtility;
using Xunit;

namespace Tests
{
    public class LabelPrintTests : IDisposable
    {
        /// <summary>
        /// A relative path, so the log is looked for in the process's working folder rather than in
        /// the application base folder.
        /// </summary>
        private const string Log = "bartender-print.log";
        /// <summary>
        /// A customer-specific template named after the customer code. Only the carton test creates
        /// it, and Dispose deletes it so that other tests fall back to the generic template.
        /// </summary>
        private readonly string customerTemplate = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "打印模板/C2.btw");

        public LabelPrintTests()
        {
            // Runs before any label_print is created, so the template folder that label_print
            // appends to the base folder points to the right place.
            AppBase.EndWithSeparator();
            // LB1 is a standalone coil of 1000 for C1, a customer that has its own item name. BOX1
            // is a carton of 30 for C2, and its pieces PC1 (10) and PC2 (20) point to it through
            // mBarCode. The BaseSet row has an empty Demandcode but still supplies LB1's
            // breakdown. MT_in_detail gives LB1 the location A-09, which its label shows instead
            // of S-01.
            DbHelperSQL.ExecuteSql(
                "insert into Inventory(cInvCode, cInvName, cInvStd) values ('I1', '钢丝', 'D2.5');" +
                "insert into Customer(cCusCode, cCusName) values ('C1', '客户一'), ('C2', '客户二');" +
                "insert into CusInvContrapose(cCusCode, cInvCode, cCusInvCode, cCusInvName) values ('C1', 'I1', 'CI1', '客户品名');" +
                "insert into BaseSet(cInvCode, Demandcode, LayerUnit, BundleQty, BundleUnit, PiecesQty, PiecesUnit) values ('I1', '', '层', 8, '扎', 20, '个');" +
                "insert into Stock(BarCode, mBarCode, MoCode, Demandcode, cCusCode, cInvCode, Batch, qty, s_Qty, Weight, status, create_dt, PackingUnit, weishu, location, print_qty) values " +
                "('LB1', '', 'MO1', 'DM1', 'C1', 'I1', 'B1', 1000, 1000, 50, '已入库', '2026-03-01 08:00', '卷', 20, 'S-01', 0)," +
                "('BOX1', '', 'MO2', 'DM1', 'C2', 'I1', 'B2', 30, 30, 3, '已入库', '2026-03-02 08:00', '箱', 10, 'S-02', 0)," +
                "('PC1', 'BOX1', 'MO2', 'DM1', 'C2', 'I1', 'B2', 10, 10, 1, '已入库', '2026-03-02 09:00', '箱', 10, 'S-02', 0)," +
                "('PC2', 'BOX1', 'MO2', 'DM1', 'C2', 'I1', 'B2', 20, 20, 2, '已入库', '2026-03-02 10:00', '箱', 10, 'S-02', 0);" +
                "insert into MT_in_detail(BarCode, McInvCode, MDemandcode, location, scan_dt) values ('LB1', 'I1', 'DM1', 'A-09', '2026-03-03')");
            // Removes a log left by an earlier test so Labels() sees only this test's output;
            // deleting a missing file does not throw.
            File.Delete(Log);
        }

        public void Dispose()
        {
            // Deleting a file that was never created is harmless, so this can run after every
            // test.
            File.Delete(customerTemplate);
            // Also clears the issue-note tables that only one test fills, so the constructor's
            // inserts start from empty tables next time.
            DbHelperSQL.ExecuteSql("delete from Stock; delete from MT_in_detail; delete from BaseSet; delete from CusInvContrapose;" +
                "delete from Customer; delete from Inventory; delete from MT_Out; delete from MT_Out_Detail");
        }

        /// <summary>
        /// Returns the labels printed since the last call and deletes the log, so the next call
        /// starts from nothing; it throws if no log was written. The log starts each label with the
        /// word label and a space, and RemoveEmptyEntries drops the empty piece before the first
        /// one.
        /// </summary>
        private static List<string> Labels()
        {
            string text = File.ReadAllText(Log);
            File.Delete(Log);
            return text.Split(new[] { "label " }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        [Fact]
        public void PrintsALabelWithItsPackingBreakdown()
        {
            Assert.Equal("打印成功", new label_print().print_BT("LB1", 0));
            string label = Labels().Single();
            // Customer C1 has no template file, so the generic template is used with one copy.
            Assert.StartsWith("通用.btw copies 1 serialized 1", label);
            Assert.Contains("  cCusName=客户一\n", label);
            Assert.Contains("  cCusInvName=客户品名\n", label);
            // One layer holds 8 bundles of 20, which is 160. 1000 / 160 gives 6 full layers (960),
            // and the 40 left over make 2 bundles of 20.
            Assert.Contains("  Qty=6层X8扎X20个+2扎=1000.0000\n", label);
            Assert.Contains("  Weight=50\n", label);
            Assert.Contains("  location=A-09\n", label);
            // Only the date part of create_dt is printed.
            Assert.Contains("  create_dt=2026-03-01\n", label);

            // Each row under the outer barcode gets the breakdown of its own qty.
            DbHelperSQL.ExecuteSql("insert into Stock(BarCode, mBarCode, Demandcode, cCusCode, cInvCode, qty, status, create_dt, PackingUnit, weishu) values " +
                "('LC1', 'LB1', 'DM1', 'C1', 'I1', 160, '已入库', '2026-03-01 09:00', '卷', 20)");
            // Type 1 prints the outer barcode along with the rows that name it as their mBarCode.
            new label_print().print_BT("LB1", 1);
            // 160 is exactly one layer, so no remainder part is added.
            Assert.Contains("  Qty=1层X8扎X20个=160.0000\n", Labels().Single(l => l.Contains("  BarCode=LC1\n")));
        }

        [Fact]
        public void CartonsPiecesAndTheCustomersTemplate()
        {
            // An empty C2.btw is enough: once the file exists, customer C2's labels use it instead
            // of the generic template.
            File.WriteAllText(customerTemplate, "");
            Assert.Equal("打印成功", new label_print().print_BT("BOX1", 1));
            List<string> labels = Labels();
            // The carton plus its two pieces.
            Assert.Equal(3, labels.Count);
            Assert.All(labels, l => Assert.StartsWith("C2.btw", l));
            // The third label is PC2, printed with its own 20 rather than the carton's 30.
            Assert.Contains("  BarCode=PC2\n", labels[2]);
            Assert.Contains("  Qty=20.0000\n", labels[2]);
            // Type 0 prints the barcode's own row alone.
            Assert.Equal("打印成功", new label_print().print_BT("BOX1", 0));
            Assert.Single(Labels());
            // An unknown barcode returns the no-data message and writes no log at all.
            Assert.Equal("没有可打印数据！", new label_print().print_BT("NONE", 0));
            Assert.False(File.Exists(Log));
        }

        [Fact]
        public void PackingIsNeededForTheBreakdown()
        {
            // With no packing row the breakdown cannot be built, and print_BT refuses before
            // writing any label.
            DbHelperSQL.ExecuteSql("delete from BaseSet");
            Assert.Equal("不存在包装信息！", new label_print().print_BT("LB1", 0));
            // This row names DM1 and sets 10 bundles of 100, so one layer holds exactly 1000.
            DbHelperSQL.ExecuteSql("insert into BaseSet(cInvCode, Demandcode, LayerUnit, BundleQty, BundleUnit, PiecesQty, PiecesUnit) values ('I1', 'DM1', '层', 10, '捆', 100, '支')");
            new label_print().print_BT("LB1", 0);
            Assert.Contains("  Qty=1层X10捆X100支=1000.0000\n", Labels().Single());
        }

        [Fact]
        public void ReprintsCountUpToTheLimit()
        {
            // Type 2 is a reprint: each successful call raises print_qty by one, so it reads 1,
            // then 2, then 3.
            for (int i = 1; i <= 3; i++)
            {
                Assert.Equal("打印成功", new label_print().print_BT("LB1", 2));
                Assert.Equal(i, DbHelperSQL.GetSingle("select print_qty from Stock where BarCode='LB1'"));
            }
            // Discards the log from the three reprints, so the File.Exists check below concerns
            // only the refused call.
            Labels();
            // The fourth reprint is refused because print_qty is already 3, and nothing is
            // printed.
            Assert.Equal("补打次数超过允许补打的次数，不能补打！", new label_print().print_BT("LB1", 2));
            Assert.False(File.Exists(Log));
            Assert.Equal("没有可打印数据！", new label_print().print_BT("", 2));
        }

        [Fact]
        public void IssueNoteLabelsTakeOffWhatIsHeldBack()
        {
            // Unsubmitted issue note D1 holds 4 of PC1's 10.
            DbHelperSQL.ExecuteSql("insert into MT_Out(dno, status) values ('D1', '未提交');" +
                "insert into MT_Out_Detail(dno, barcode, s_qty, bp_qty, s_Weight, bp_Weight) values ('D1', 'PC1', 4, 0, 0.4, 0)");
            // dno ties type 3 printing to this issue note.
            var print = new label_print { dno = "D1" };
            Assert.Equal("打印成功", print.print_BT("PC1", 3));
            List<string> labels = Labels();
            // Three labels: the carton, a new share without a barcode for the issued 4, and the
            // piece itself.
            Assert.Equal(3, labels.Count);
            Assert.Contains("  BarCode=BOX1\n", labels[0]);
            // The carton's 30 less the 4 on the note.
            Assert.Contains("  Qty=26.0000\n", labels[0]);
            string share = labels.Single(l => l.Contains("  BarCode=\n"));
            Assert.Contains("  mBarCode=BOX1\n", share);
            Assert.Contains("  Qty=4.0000\n", share);
            // PC1 keeps 10 - 4 = 6.
            Assert.Contains("  Qty=6.0000\n", labels.Single(l => l.Contains("  BarCode=PC1\n")));
        }
    }

    public class SendMailTests
    {
        /// <summary>
        /// Read by the failure test. It sits in the application base folder, unlike the label log.
        /// </summary>
        private static readonly string LogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WMS.log");

        [Fact]
        public void SendsThroughTheConfiguredServer()
        {
            // Unique names per run, so a message or file from an earlier run cannot be picked up.
            string maildir = Path.Combine(Path.GetTempPath(), "wms-mail-" + Guid.NewGuid());
            string attachment = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid() + ".txt");
            File.WriteAllText(attachment, "stock");
            // Runs a Python SMTP server on port 10025 that stores each received message as a file
            // under maildir. The finally block kills it whatever the outcome.
            var server = Process.Start(new ProcessStartInfo("/usr/bin/python3",
                "-m aiosmtpd -n -l 127.0.0.1:10025 -c aiosmtpd.handlers.Mailbox " + maildir) { UseShellExecute = false });
            try
            {
                // Waits up to 100 × 100 ms = 10 s for the server to accept connections before
                // sending.
                for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
                // With an empty sender argument, the From header is expected to carry the
                // configured address. The To list also includes a blank entry.
                CommFunc.SendMail("Stock report", "<b>ready</b>", "", new List<string> { "boss@example.com", " " },
                    new List<string> { "clerk@example.com" }, new List<string> { attachment });
                // Expects exactly one delivered file in maildir/new once SendMail returns.
                string message = File.ReadAllText(Directory.GetFiles(Path.Combine(maildir, "new")).Single());
                Assert.Contains("From: wms@localhost", message);
                Assert.Contains("To: boss@example.com", message);
                Assert.Contains("Cc: clerk@example.com", message);
                Assert.Contains("Subject: Stock report", message);
                Assert.Contains(Path.GetFileName(attachment), message);
            }
            finally
            {
                server.Kill();
                server.WaitForExit();
            }
        }

        /// <summary>
        /// True only when something accepts a TCP connection on port 10025; the connection is
        /// closed at once.
        /// </summary>
        private static bool Listening()
        {
            try
            {
                using (new TcpClient("127.0.0.1", 10025)) return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        [Fact]
        public void AFailureIsLogged()
        {
            // Confirms the premise: with no server on the port, the send has to fail.
            Assert.False(Listening());
            string subject = "lost " + Guid.NewGuid();
            // Nothing is caught here, so SendMail is expected to log the failure rather than
            // throw.
            CommFunc.SendMail(subject, "body", "me@example.com", new List<string> { "boss@example.com" }, new List<string>(), new List<string>());
            Assert.Contains("郵件發送失敗", File.ReadAllText(LogFile));
            // The last failure line must begin with today's date in yyyy-MM-dd form.
            Assert.StartsWith(DateTime.Now.ToString("yyyy-MM-dd"), File.ReadAllLines(LogFile).Last(l => l.Contains("郵件發送失敗")));
        }
    }
}
