/*
 * Runs Form1 end to end through reflection: each test resets the database tables, inserts order
 * rows with Pay, opens the form by answering its login dialog, then drives combos, pickers and
 * buttons and reads private fields such as reportTable to check the result. Every interaction goes
 * through Answering, which closes the modal dialogs a step opens, collects message box texts and
 * fails the test if a UI-thread exception was recorded. Printing is checked by clearing the PDF
 * folder, pressing Imprimir and reading back the text of the file the printer writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Xunit;

namespace GalteZa.Tests
{
    // Drives Form1 as the program does, against the MariaDB of db.sh and the cups-pdf printers of .ci/run.
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// Stored as employee 999's password by the constructor and typed into the login dialog by
        /// Open.
        /// </summary>
        const string Password = "1234";
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Taken from a throwaway Form1 so the helpers write to the same database the form reads.
        /// </summary>
        static readonly string ConnectionString = Get<string>(new Form1(), "connectionString");
        /// <summary>
        /// LastModeAndPrinter deletes the files here first, so the remembered mode and printer can
        /// only come from that test's own run.
        /// </summary>
        static readonly string ConfigDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "GalteZa");
        /// <summary>
        /// Emptied before each print so the first file found there is the ticket just sent.
        /// </summary>
        static readonly string PdfDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        /// <summary>
        /// Static because the ThreadException handler is registered once; the instance constructor
        /// clears it before each test.
        /// </summary>
        static readonly List<Exception> windowErrors = new List<Exception>();
        readonly List<Form> opened = new List<Form>();

        /// <summary>
        /// Registering in the static constructor adds the handler once, not once per test instance.
        /// </summary>
        static Form1Tests()
        {
            Application.ThreadException += (s, e) => windowErrors.Add(e.Exception);
        }

        /// <summary>
        /// xUnit builds a new instance per test, so every test starts with no orders and only these
        /// employee, header and trailer rows, which the tickets print.
        /// </summary>
        public Form1Tests()
        {
            windowErrors.Clear();
            Sql("DELETE FROM history_order_detail; DELETE FROM employee; DELETE FROM descriptors_headers; DELETE FROM descriptors_trailers; DELETE FROM webreport_setting;" +
                "INSERT INTO employee VALUES ('999', @p0); INSERT INTO descriptors_headers VALUES (1, 'Bar Ejemplo');" +
                "INSERT INTO descriptors_trailers VALUES (1, 'CIF B12345678', 'Calle Mayor 1', 'Tel 900000000')", Password);
        }

        public void Dispose()
        {
            opened.ForEach(f => f.Dispose());
        }

        /// <summary>
        /// The first check rejects three wrong passwords with a message each and returns false
        /// without asking to exit; a cancelled dialog instead gets the exit question, answered yes,
        /// and also returns false.
        /// </summary>
        [Fact]
        public void Login_OpensTheWindowWithEmployee999sPasswordAndAsksAgainOnAWrongOne()
        {
            Form1 form = Open();
            Assert.Equal(3, Get<ComboBox>(form, "cmbMode").Items.Count);
            Assert.NotEmpty(Get<ComboBox>(form, "cmbPrinters").Items);
            Assert.False(Get<ComboBox>(form, "cmbCashRate").Visible);

            bool ok = true;
            Assert.Equal(Enumerable.Repeat("Contraseña incorrecta.", 3), Answering(() => ok = (bool)Call(form, "CheckPassword"), "a", "b", "c"));
            Assert.False(ok);
            Assert.Equal(new[] { "¿Desea salir del programa?" }, Answering(() => ok = (bool)Call(form, "CheckPassword")));
            Assert.False(ok);
        }

        /// <summary>
        /// A day runs from 06:00 to 06:00: Efectivo 10 at 07:00 plus 2 at 05:59 next morning make
        /// 12, while the 4 at 06:00 belongs to the next day. Tarjeta shows 6 minus the product 1,
        /// so 5, and Total is 17. The 1000 rows just before the first day and at the start of the
        /// day after the range fall outside it; the returned row and the item 7 row are left out.
        /// </summary>
        [Fact]
        public void PorPago_OneRowADayFrom6To6WithAColumnPerPaymentType()
        {
            Pay("2026-03-10 07:00", "Efectivo", 10);
            Pay("2026-03-10 23:00", "Tarjeta", 6, product: 1);
            Pay("2026-03-11 05:59", "Efectivo", 2);
            Pay("2026-03-11 06:00", "Efectivo", 4);
            Pay("2026-03-10 05:59", "Efectivo", 1000);
            Pay("2026-03-12 06:00", "Efectivo", 1000);
            Pay("2026-03-10 12:00", "Efectivo", 100, returned: true);
            Pay("2026-03-10 12:00", "Cerveza", 50, itemId: 7);
            Form1 form = Open();

            Assert.Empty(Consult(form, 0, "2026-03-10", "2026-03-11"));
            Assert.Equal(new[] { "Fecha", "Total", "Efectivo", "Tarjeta" }, Report(form).Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new[] { "10-03|17.00|12.00|5.00", "11-03|4.00|4.00|0" }, Rows(form));
            Assert.True(Get<PrintPreviewControl>(form, "printPreviewControl1").Visible);
        }

        /// <summary>
        /// Base is the day total divided by 1.10 to cents and IVA is the rest: 32.50 gives 29.55
        /// and 2.95, 10 gives 9.09 and 0.91.
        /// </summary>
        [Fact]
        public void PorIva_TotalBaseAndIvaADayRoundedToCents()
        {
            Pay("2026-03-10 12:00", "Efectivo", 30);
            Pay("2026-03-10 13:00", "Tarjeta", 2.50m);
            Pay("2026-03-11 12:00", "Tarjeta", 10);
            Form1 form = Open();

            Assert.Empty(Consult(form, 1, "2026-03-10", "2026-03-11"));
            Assert.Equal(new[] { "10-03|32.50|29.55|2.95", "11-03|10.00|9.09|0.91" }, Rows(form));
        }

        /// <summary>
        /// The summary gives 30 plus 12.50, so 42.50, whose base is 38.64 and IVA 3.86.
        /// </summary>
        [Fact]
        public void PorResumenTotal_PrintsThePeriodTotalEachPaymentTypeAndBaseAndIva()
        {
            Pay("2026-03-10 12:00", "Efectivo", 30);
            Pay("2026-03-11 12:00", "Tarjeta", 12.50m);
            Form1 form = Open();

            Assert.Empty(Consult(form, 2, "2026-03-10", "2026-03-11"));
            string ticket = PrintToPdf(form)[0];
            foreach (string line in new[] { "RESUMEN TOTAL PERIODO", "Total periodo: 42.50", "Efectivo: 30.00", "Tarjeta: 12.50", "Base 10%: 38.64", "IVA 10%: 3.86" })
                Assert.Contains(line, ticket);
        }

        [Fact]
        public void DateButtons_SetTheirRangeAndQuery()
        {
            DateTime today = DateTime.Today, month = new DateTime(today.Year, today.Month, 1);
            // Month 8 gives (7 / 3) * 3 + 1, so July.
            DateTime quarter = new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1);
            Pay(today.AddHours(12).ToString("s"), "Efectivo", 5);
            Form1 form = Open();
            // Sets mode 0 with a range holding no payments, so the row counts below come only from
            // the buttons.
            Assert.Empty(Consult(form, 0, "2020-01-01", "2020-01-01"));

            var buttons = new (string name, DateTime start, DateTime end, int rows)[]
            {
                ("btnToday", today, today, 1),
                ("btnYesterday", today.AddDays(-1), today.AddDays(-1), 0),
                ("btnThisMonth", month, month.AddMonths(1).AddDays(-1), 1),
                ("btnLastMonth", month.AddMonths(-1), month.AddDays(-1), 0),
                ("btnThisQuarter", quarter, quarter.AddMonths(3).AddDays(-1), 1),
            };
            // Each button must set both pickers, record the range as the last queried one and run
            // the query; only ranges holding today see the noon payment.
            foreach (var b in buttons)
            {
                Assert.Empty(Click(form, b.name));
                Assert.Equal((b.start, b.end), (Get<DateTimePicker>(form, "dtpStart").Value.Date, Get<DateTimePicker>(form, "dtpEnd").Value.Date));
                Assert.Equal((b.start, b.end), (Get<DateTime>(form, "lastStartDate"), Get<DateTime>(form, "lastEndDate")));
                Assert.Equal(b.rows, Report(form).Rows.Count);
            }
        }

        /// <summary>
        /// No query runs, so lastStartDate keeps its default and the table stays empty.
        /// </summary>
        [Fact]
        public void Consultar_WarnsAndDoesNotQueryWhenTheEndIsBeforeTheStart()
        {
            Pay("2026-03-10 12:00", "Efectivo", 5);
            Form1 form = Open();

            Assert.Equal(new[] { "La fecha final no puede ser anterior a la fecha inicial." }, Consult(form, 0, "2026-03-11", "2026-03-10"));
            Assert.Equal(default(DateTime), Get<DateTime>(form, "lastStartDate"));
            Assert.Empty(Report(form).Rows);
        }

        [Fact]
        public void LastModeAndPrinter_AreChosenAgainAtTheNextStart()
        {
            Array.ForEach(Directory.Exists(ConfigDir) ? Directory.GetFiles(ConfigDir) : new string[0], File.Delete);
            Pay("2026-03-10 12:00", "Efectivo", 5);
            Form1 form = Open();
            ComboBox printers = Get<ComboBox>(form, "cmbPrinters");
            // First throws when only one printer is installed, so this test needs at least two.
            string other = printers.Items.Cast<string>().First(p => p != (string)printers.SelectedItem);

            printers.SelectedItem = other;
            Assert.Empty(Consult(form, 2, "2026-03-10", "2026-03-10"));
            PrintToPdf(form);
            form.Close();

            Form1 again = Open();
            Assert.Equal(2, Get<ComboBox>(again, "cmbMode").SelectedIndex);
            Assert.Equal(other, Get<ComboBox>(again, "cmbPrinters").SelectedItem);
        }

        /// <summary>
        /// The flag is set through reflection; choosing 50% requeries at once, turning Efectivo 10
        /// into 5 and the total into 9. With the flag off, the same 50% choice is ignored and the
        /// full 14 returns.
        /// </summary>
        [Fact]
        public void CashRate_ScalesOnlyEfectivoWhenEnabledAndStaysAt100WhenNot()
        {
            Pay("2026-03-10 12:00", "Efectivo", 10);
            Pay("2026-03-10 13:00", "Tarjeta", 4);
            Form1 form = Open();
            ComboBox rate = Get<ComboBox>(form, "cmbCashRate");
            Assert.Empty(Consult(form, 0, "2026-03-10", "2026-03-10"));

            form.GetType().GetField("efectivoRateEnabled", Private).SetValue(form, true);
            Assert.Empty(Answering(() => rate.SelectedItem = "50%"));
            Assert.Equal(new[] { "10-03|9.00|5.00|4.00" }, Rows(form));

            form.GetType().GetField("efectivoRateEnabled", Private).SetValue(form, false);
            Assert.Empty(Consult(form, 0, "2026-03-10", "2026-03-10"));
            Assert.Equal(new[] { "10-03|14.00|10.00|4.00" }, Rows(form));
        }

        /// <summary>
        /// Payments are inserted after the form opens, since the query reads the database at
        /// consult time. The period line runs from 06:00 of the start day to 06:00 of the day after
        /// the end.
        /// </summary>
        [Fact]
        public void Imprimir_SendsTheTicketToTheSelectedPrinterOnlyOnceThereIsAReport()
        {
            Form1 form = Open();
            int pages = 0;
            Get<PrintDocument>(form, "printDocument").PrintPage += (s, e) => pages++;
            Assert.Equal(new[] { "Primero consulte el informe." }, Click(form, "btnPrint"));
            Assert.Equal(0, pages);

            Pay("2026-03-10 12:00", "Efectivo", 12.50m);
            Pay("2026-03-10 13:00", "Tarjeta", 20);
            Assert.Empty(Consult(form, 0, "2026-03-10", "2026-03-10"));
            string ticket = PrintToPdf(form)[0];
            foreach (string line in new[] { "BAR EJEMPLO", "Periodo: 10-03-2026 06:00 a 11-03-2026 06:00", "10-03 32.50 12.50 20.00", "TOTAL" })
                Assert.Contains(line, ticket);
            Assert.True(Get<PrintPreviewControl>(form, "printPreviewControl1").Visible);
        }

        /// <summary>
        /// Ninety days with one row each: the header and first day are on page one, the last day
        /// only on page two.
        /// </summary>
        [Fact]
        public void Ticket_HeadedByTheStoreAndGoingOnToASecondPage()
        {
            for (int day = 0; day < 90; day++)
                Pay(new DateTime(2026, 1, 1).AddDays(day).AddHours(12).ToString("s"), "Efectivo", 1);
            Form1 form = Open();

            Assert.Empty(Consult(form, 1, "2026-01-01", "2026-03-31"));
            string[] pages = PrintToPdf(form);
            foreach (string line in new[] { "BAR EJEMPLO", "CIF B12345678", "Calle Mayor 1", "Tel 900000000", "01-01" })
                Assert.Contains(line, pages[0]);
            Assert.DoesNotContain("31-03", pages[0]);
            Assert.Contains("31-03", pages[1]);
        }

        // ---------------- helpers ----------------

        static T Get<T>(object o, string name) => (T)o.GetType().GetField(name, Private).GetValue(o);

        /// <summary>
        /// Invokes a parameterless private method; exceptions it throws arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        static object Call(object o, string name) => o.GetType().GetMethod(name, Private).Invoke(o, null);

        static DataTable Report(Form1 form) => Get<DataTable>(form, "reportTable");

        /// <summary>
        /// Invariant culture keeps the decimal point as '.', whatever the machine's culture.
        /// </summary>
        static IEnumerable<string> Rows(Form1 form) =>
            Report(form).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture))));

        static void Sql(string sql, params object[] values)
        {
            using (var conn = new MySqlConnection(ConnectionString))
            using (var cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                // Values bind by position as @p0, @p1 and so on.
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Rows default to item id -4, the id the payment tests count; a returned row gets a time
        /// one hour later, others NULL.
        /// </summary>
        static void Pay(string time, string name, decimal actual, decimal product = 0, bool returned = false, int itemId = -4)
        {
            DateTime at = DateTime.Parse(time, CultureInfo.InvariantCulture);
            Sql("INSERT INTO history_order_detail VALUES (@p0, @p1, @p2, @p3, @p4, @p5)",
                at, itemId, name, actual, product, returned ? (object)at.AddHours(1) : DBNull.Value);
        }

        // Runs the action while a timer answers the dialogs it opens: LoginForm with the next password
        // (Cancelar when none is left), a MessageBox with Sí/Aceptar. Returns the MessageBox texts.
        static List<string> Answering(Action action, params string[] passwords)
        {
            var texts = new List<string>();
            var left = new Queue<string>(passwords);
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // ShowDialog runs its own message loop, so this tick still fires while the action
                // is blocked inside it.
                timer.Tick += (s, e) =>
                {
                    // Dialogs already answered but not yet closed have a DialogResult and are
                    // skipped, so none is answered twice.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                    {
                        if (dialog is LoginForm)
                        {
                            bool typed = left.Count > 0;
                            if (typed)
                                Get<TextBox>(dialog, "txtPassword").Text = left.Dequeue();
                            Get<Button>(dialog, typed ? "btnOk" : "btnCancel").PerformClick();
                        }
                        else if (dialog.GetType().Name == "MessageBoxForm")
                        {
                            texts.Add(Get<string>(dialog, "msgbox_text"));
                            dialog.DialogResult = DialogResult.Yes;
                        }
                    }
                };
                timer.Start();
                action();
            }
            // The timer is disposed first; DoEvents then flushes queued messages so exceptions
            // from their handlers reach windowErrors before the check.
            Application.DoEvents();
            Assert.Empty(windowErrors);
            return texts;
        }

        Form1 Open()
        {
            var form = new Form1();
            opened.Add(form);
            // Showing the form raises the login dialog, which gets the right password; no message
            // box may appear.
            Assert.Empty(Answering(form.Show, Password));
            return form;
        }

        static List<string> Click(Form1 form, string button) => Answering(Get<Button>(form, button).PerformClick);

        static List<string> Consult(Form1 form, int mode, string start, string end) => Answering(() =>
        {
            // Setting the mode and dates may fire their own handlers, so they run inside Answering
            // as well.
            Get<ComboBox>(form, "cmbMode").SelectedIndex = mode;
            Get<DateTimePicker>(form, "dtpStart").Value = DateTime.Parse(start, CultureInfo.InvariantCulture);
            Get<DateTimePicker>(form, "dtpEnd").Value = DateTime.Parse(end, CultureInfo.InvariantCulture);
            Get<Button>(form, "btnLoad").PerformClick();
        });

        // Presses Imprimir and returns the pages of the PDF that the cups-pdf printer writes, white space folded.
        static string[] PrintToPdf(Form1 form)
        {
            Array.ForEach(Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir) : new string[0], File.Delete);
            Assert.Empty(Click(form, "btnPrint"));
            // Polls for up to 600 × 100 ms, so 60 seconds, and accepts the file only once the
            // printer queue listing is empty, so it is fully written.
            for (int wait = 0; wait < 600; wait++)
            {
                Thread.Sleep(100);
                string pdf = Directory.Exists(PdfDir) ? Directory.GetFiles(PdfDir).FirstOrDefault() : null;
                if (pdf != null && Run("lpstat", "-o") == "")
                    return Run("pdftotext", "-layout \"" + pdf + "\" -").Split('\f').Select(p => Regex.Replace(p, @"\s+", " ")).ToArray();
            }
            throw new TimeoutException("No PDF from the printer");
        }

        static string Run(string file, string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, args) { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                // Reading all output before WaitForExit keeps a full pipe from blocking the child
                // process.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }
    }
}
