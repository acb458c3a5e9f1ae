/*
 * Builds a daily sales report from a MySQL database and shows it as a printable narrow ticket,
 * either in an on-screen print preview or on a chosen printer. On load the form reads store header
 * data, asks a remote web endpoint whether use is allowed and whether the cash-percentage selector
 * is enabled, then requires a password before the controls are set up. Each query turns the
 * selected date range into 06:00-to-06:00 business days, sums amounts per day and payment type,
 * and builds `reportTable` in one of three shapes: per payment, per 10% IVA split, or a one-row
 * placeholder for the period summary. One `PrintDocument` serves both preview and printing, and
 * `currentRowIndex` carries the row position between its `PrintPage` calls so long reports span
 * several pages. The last printer and report mode are kept in small text files under the user's
 * application data folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace GalteZa
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Every `GetConn` call builds a fresh connection from this string; each database method
        /// opens and disposes its own connection, so no connection is shared between calls.
        /// </summary>
        private string connectionString = "Server=127.0.0.1;Port=3308;Database=coolroid;Uid=root;Pwd=YOUR_DB_PASSWORD;SslMode=None;Charset=utf8mb4;";
        /// <summary>
        /// Replaced as a whole on every query, and its columns depend on the mode that was active
        /// at that time. It starts with no rows, and a row count of zero is what blocks printing,
        /// preview and mode-triggered requeries.
        /// </summary>
        private DataTable reportTable = new DataTable();
        /// <summary>
        /// The same instance is assigned to the preview control and used for real printing, so both
        /// go through `PrintDocument_PrintPage` and the same layout code.
        /// </summary>
        private PrintDocument printDocument = new PrintDocument();
        /// <summary>
        /// Row cursor shared by consecutive `PrintPage` calls: each page resumes drawing at this
        /// row. It must be 0 before any new render starts, which is why the preview refresh, the
        /// print button and the end of every full render reset it.
        /// </summary>
        private int currentRowIndex = 0;

        // Datos de cabecera de tienda
        private string storeName = "";
        /// <summary>
        /// Filled by `LoadStoreInfo`; any value that could not be read stays empty, and
        /// `DrawHeader` then skips that line.
        /// </summary>
        private string storeCif = "";
        private string storeAddress = "";
        private string storePhone = "";

        // Periodo seleccionado
        private DateTime lastStartDate;
        /// <summary>
        /// Set at the start of `LoadDailySummaryRange`, even if the query then fails, and read by
        /// the ticket header and the print job name.
        /// </summary>
        private DateTime lastEndDate;

        // Tipos de pago (columnas dinámicas)
        private List<string> paymentTypes = new List<string>();

        // Totales para el resumen (modo 2)
        private decimal resumenTotal = 0m;
        /// <summary>
        /// Recomputed by every query whatever the mode, but only `PrintResumenMode` draws these
        /// three totals.
        /// </summary>
        private decimal resumenBase = 0m;
        private decimal resumenIva = 0m;
        /// <summary>
        /// Case-insensitive, so amounts for the same payment name in different letter case add into
        /// one entry.
        /// </summary>
        private Dictionary<string, decimal> resumenPayTotals = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);

        // Habilitar o no el combo de % efectivo (controlado por web)
        private bool efectivoRateEnabled = false;

        public Form1()
        {
            InitializeComponent();
            // `Margins` are given in hundredths of an inch, so each edge is 0.08 inch.
            printDocument.DefaultPageSettings.Margins = new Margins(8, 8, 8, 8);
            // Registered once here; every preview page and printed page is produced through this
            // handler.
            printDocument.PrintPage += PrintDocument_PrintPage;
        }

        // ---------------- EVENTOS DE CARGA ----------------

        private void Form1_Load(object sender, EventArgs e)
        {
            // Must run before `VerifyRemoteStatus`, which sends the store name, address, CIF and
            // phone read here as part of its request.
            LoadStoreInfo();

            // 1) Consultar remoto estado/efectivo ANTES de todo
            if (!VerifyRemoteStatus())
            {
                // Reached only when the remote response contains estado=2; a missing uuid, an
                // empty response and network errors all let the program continue.
                MessageBox.Show("Este informe ha sido bloqueado (estado=2).\nPor favor, contacte con soporte.",
                    "Uso bloqueado", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

            // 2) Contraseña
            if (!CheckPassword())
            {
                MessageBox.Show("Contraseña incorrecta o cancelada. El programa se cerrará.",
                    "Inicio de sesión", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
                return;
            }

            // Fechas por defecto: HOY - HOY
            dtpStart.Value = DateTime.Today;
            dtpEnd.Value = DateTime.Today;
            lblSummary.Visible = false;

            // Modo
            cmbMode.Items.Clear();
            // The order of these items is significant: `IsTaxMode` tests index 1 and
            // `IsResumenMode` tests index 2, so index 0 means the per-payment mode.
            cmbMode.Items.Add("POR PAGO");
            cmbMode.Items.Add("POR IVA");
            cmbMode.Items.Add("POR RESUMEN TOTAL");

            // A saved index outside 0..2, or an unreadable file, falls back to index 0.
            int lastModeIndex = LoadLastModeIndex();
            if (lastModeIndex >= 0 && lastModeIndex < cmbMode.Items.Count)
            {
                cmbMode.SelectedIndex = lastModeIndex;
            }
            else
            {
                cmbMode.SelectedIndex = 0;
            }

            // % efectivo (0‑100 en pasos de 5)
            cmbCashRate.Items.Clear();
            // Adds 21 entries, "0%", "5%" … "100%", which `GetCashRateFactor` parses back by
            // stripping the percent sign.
            for (int value = 0; value <= 100; value += 5)
            {
                cmbCashRate.Items.Add(value + "%");
            }
            // Selection works by string equality with the item added in the loop above.
            cmbCashRate.SelectedItem = "100%";

            // Visibilidad del control según configuración remota
            if (efectivoRateEnabled)
            {
                // `efectivoRateEnabled` was set by `VerifyRemoteStatus` earlier in this method, so
                // this check depends on that call having run first.
                cmbCashRate.Visible = true;
                labelCashRate.Visible = true;
            }
            else
            {
                cmbCashRate.Visible = false;
                labelCashRate.Visible = false;
                // Even hidden, the combo is reset to 100%; `GetCashRateFactor` also returns 1.0
                // whenever the flag is off, so a hidden selection never changes totals.
                cmbCashRate.SelectedItem = "100%";
            }

            // Impresoras
            LoadPrinters();

            // Título de la ventana
            this.Text = "Informe diario Obsaren v1.01  Ejemplo Soft 600000001/600000002";

            // Maximizado
            WindowState = FormWindowState.Maximized;

            // Panel solo tabla al inicio
            dataGridView1.Visible = true;
            // Only the grid is visible until the first query; `DoQueryAndPreview` switches to the
            // preview once there are rows.
            printPreviewControl1.Visible = false;

            printPreviewControl1.AutoZoom = false;
            // A zoom of 1.0 shows the ticket at 100% scale instead of fitting it to the control.
            printPreviewControl1.Zoom = 1.0;

            int totalWidth = splitContainer1.Width;
            if (totalWidth > 0)
            {
                // Gives the left panel 70% of the width, e.g. a 1000-pixel split container puts
                // the splitter at 700. The check avoids setting a distance while the control has
                // no width yet.
                splitContainer1.SplitterDistance = (int)(totalWidth * 0.70);
            }
        }

        /// <summary>
        /// Intentionally empty.
        /// </summary>
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // No relevante ahora mismo. Solo se mantiene para no romper el diseñador.
        }

        // ---------------- BASE DE DATOS ----------------

        private MySqlConnection GetConn()
        {
            // Returns an unopened connection; callers open it and dispose it with `using`.
            return new MySqlConnection(connectionString);
        }

        /// <summary>
        /// Mode is read live from the combo, so printing uses the current selection, which matches
        /// `reportTable` because every mode change requeries when data exists.
        /// </summary>
        private bool IsTaxMode => cmbMode.SelectedIndex == 1;
        private bool IsResumenMode => cmbMode.SelectedIndex == 2;

        // Factor de efectivo según selección (0‑100%)
        private decimal GetCashRateFactor()
        {
            // Si no está habilitado por web, el factor es SIEMPRE 100%
            if (!efectivoRateEnabled)
            {
                // When the remote check did not enable the selector, cash amounts are always taken
                // at full value.
                return 1.0m;
            }

            try
            {
                // No selection is treated as 100%.
                if (cmbCashRate.SelectedItem == null)
                    return 1.0m;

                // Item text such as "75%" becomes "75" once the trailing percent sign is removed.
                string text = cmbCashRate.SelectedItem.ToString().Trim();

                if (text.EndsWith("%"))
                    text = text.Substring(0, text.Length - 1);

                // Parsed values are clamped to 0..100 and scaled, e.g. "75" gives 0.75; unparsable
                // text falls through to 1.0.
                if (decimal.TryParse(text, out decimal value))
                {
                    if (value < 0) value = 0;
                    if (value > 100) value = 100;
                    // The clamping above keeps the factor within 0.0 to 1.0.
                    return value / 100.0m;
                }
            }
            catch
            {
                // En caso de error, nos quedamos con 100%
            }

            return 1.0m;
        }

        // ---------------- CONTROL REMOTO ----------------

        // Llama a verifi_informe.asp con uuid = cr_res_id y tiendaInfo
        // Interpreta el resultado en texto plano tipo:
        // estado=2 efectivo=1 ó estado=0 efectivo=0
        private bool VerifyRemoteStatus()
        {
            // The uuid comes from the local database; without it the remote call is skipped
            // entirely.
            string uuid = GetStoreUuid();
            if (string.IsNullOrWhiteSpace(uuid))
            {
                // Sin uuid no se puede verificar; se permite continuar
                // con el combo de efectivo deshabilitado.
                efectivoRateEnabled = false;
                return true;
            }

            // Store fields are joined with single spaces and trimmed at the ends, so missing
            // leading or trailing fields do not leave outer spaces, though empty middle fields
            // still leave double spaces.
            string tiendaInfo = (storeName + " " + storeAddress + " " + storeCif + " " + storePhone).Trim();

            try
            {
                // Both query values are percent-escaped, so spaces and accented characters in the
                // store data survive in the URL.
                string url = "http://erp.example/verifi_informe.asp?uuid=" + Uri.EscapeDataString(uuid)
                           + "&tiendainfo=" + Uri.EscapeDataString(tiendaInfo);

                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    // Synchronous download, so form loading waits until the response arrives or
                    // the request fails.
                    string response = client.DownloadString(url);

                    if (string.IsNullOrWhiteSpace(response))
                    {
                        efectivoRateEnabled = false;
                        return true;
                    }

                    // Lowercased so the key matches below are case-insensitive; they are plain
                    // substring checks, so the keys may appear anywhere in the response text.
                    string text = response.ToLowerInvariant();

                    // Bloqueo total por estado=2
                    if (text.Contains("estado=2"))
                    {
                        // The estado=2 check comes first, so it blocks use even when the same
                        // response also contains efectivo=1.
                        efectivoRateEnabled = false;
                        return false;
                    }

                    // Activación del combo de efectivo
                    if (text.Contains("efectivo=1"))
                    {
                        // Only a response containing efectivo=1 enables the cash-percentage
                        // selector; any other successful response disables it.
                        efectivoRateEnabled = true;
                    }
                    else
                    {
                        efectivoRateEnabled = false;
                    }

                    return true;
                }
            }
            catch
            {
                // Ante cualquier error de red se asume el estado por defecto
                // y se permite continuar.
                efectivoRateEnabled = false;
                // Any exception, including an unreachable server, is treated as allowed with the
                // selector disabled.
                return true;
            }
        }

        // Obtiene cr_res_id de la base de datos local = uuid que se envía a la web
        private string GetStoreUuid()
        {
            try
            {
                using (MySqlConnection conn = GetConn())
                {
                    conn.Open();
                    // `LIMIT 1` reads a single row; if the table holds several, which one is
                    // returned is left to the database.
                    using (MySqlCommand cmd = new MySqlCommand("SELECT cr_res_id FROM webreport_setting LIMIT 1", conn))
                    {
                        object o = cmd.ExecuteScalar();
                        if (o != null && o != DBNull.Value)
                        {
                            // A database NULL or no row at all gives null, just like a connection
                            // failure.
                            return o.ToString();
                        }
                    }
                }
            }
            catch
            {
                // Si algo falla, devolvemos null y el llamador decidirá
            }

            // Null tells `VerifyRemoteStatus` to skip the remote check.
            return null;
        }

        // ---------------- CONTRASEÑA ----------------

        private bool CheckPassword()
        {
            // Stays null when the query finds no row or the column is NULL.
            string realPassword = null;

            try
            {
                using (MySqlConnection conn = GetConn())
                {
                    conn.Open();
                    // Reads the stored password value for the single employee row this query
                    // selects.
                    using (MySqlCommand cmd = new MySqlCommand("SELECT password_id FROM employee WHERE employee_id='999'", conn))
                    {
                        object o = cmd.ExecuteScalar();
                        if (o != null && o != DBNull.Value)
                        {
                            realPassword = o.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("No se pudo verificar la contraseña desde la base de datos:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A database failure ends the login at once, before any password dialog is shown.
                return false;
            }

            // Normalised so the comparison below never involves null.
            if (realPassword == null)
                realPassword = string.Empty;

            // At most three dialogs are shown; every pass uses one attempt, including a cancel
            // followed by answering No to the exit question.
            for (int intento = 0; intento < 3; intento++)
            {
                // A new dialog is created for each attempt and disposed when the attempt ends.
                using (LoginForm loginForm = new LoginForm())
                {
                    DialogResult dr = loginForm.ShowDialog();

                    if (dr == DialogResult.OK)
                    {
                        // A null entry from the dialog is compared as an empty string.
                        string typed = loginForm.InputPassword ?? string.Empty;
                        // `==` on strings is an exact, case-sensitive ordinal comparison.
                        if (typed == realPassword)
                        {
                            return true;
                        }
                        else
                        {
                            MessageBox.Show("Contraseña incorrecta.", "Aviso",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Closing or cancelling the dialog asks whether to quit; answering No
                        // moves on to the next attempt.
                        DialogResult res = MessageBox.Show("¿Desea salir del programa?", "Confirmar",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.Yes)
                        {
                            return false;
                        }
                    }
                }
            }

            // After three failed or declined attempts the caller closes the form.
            return false;
        }

        // ---------------- IMPRESORAS ----------------

        private string GetConfigDir()
        {
            // Per-user application data folder with a program-specific subfolder.
            string dir = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "GalteZa");

            // Creating the folder here means both config path helpers always point into an
            // existing directory before a file is read or written.
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            return dir;
        }

        private string GetPrinterConfigPath()
        {
            return Path.Combine(GetConfigDir(), "last_printer.txt");
        }

        private string GetModeConfigPath()
        {
            return Path.Combine(GetConfigDir(), "last_mode.txt");
        }

        private void SaveLastPrinter(string printerName)
        {
            try
            {
                // Overwrites the file each time; a null name is stored as empty, which
                // `LoadPrinters` then treats as no saved printer.
                File.WriteAllText(GetPrinterConfigPath(), printerName ?? "");
            }
            catch
            {
                // Ignorar errores de guardado
            }
        }

        private string LoadLastPrinterName()
        {
            try
            {
                string path = GetPrinterConfigPath();
                if (File.Exists(path))
                {
                    // Trimmed so a trailing newline in the file does not stop the name from
                    // matching an installed printer.
                    return File.ReadAllText(path).Trim();
                }
            }
            catch
            {
                // Ignorar errores de lectura
            }
            // Null when the file is missing or unreadable, so `LoadPrinters` moves on to the
            // system default.
            return null;
        }

        private void SaveLastModeIndex(int index)
        {
            try
            {
                // Stored as plain decimal text and read back with `int.TryParse`.
                File.WriteAllText(GetModeConfigPath(), index.ToString());
            }
            catch
            {
                // Ignorar errores de guardado
            }
        }

        private int LoadLastModeIndex()
        {
            try
            {
                string path = GetModeConfigPath();
                if (File.Exists(path))
                {
                    string txt = File.ReadAllText(path).Trim();
                    // Text that is not a number falls through to the default.
                    if (int.TryParse(txt, out int idx))
                    {
                        return idx;
                    }
                }
            }
            catch
            {
                // Ignorar errores de lectura
            }

            // The caller range-checks the value, so a stored index such as 7 also ends up as 0.
            return 0; // por defecto POR PAGO
        }

        private void LoadPrinters()
        {
            cmbPrinters.Items.Clear();
            // A new `PrinterSettings` starts on the system default printer, so this reads that
            // printer's name.
            string defaultPrinter = new PrinterSettings().PrinterName;

            foreach (string p in PrinterSettings.InstalledPrinters)
            {
                cmbPrinters.Items.Add(p);
            }

            // With no printers installed the combo stays empty and unselected, and
            // `btnPrint_Click` then stops with a message.
            if (cmbPrinters.Items.Count == 0)
                return;

            string lastSaved = LoadLastPrinterName();

            // Priority order: the last saved printer if it is still installed, then the system
            // default, then the first one listed.
            if (!string.IsNullOrEmpty(lastSaved) && cmbPrinters.Items.Contains(lastSaved))
            {
                cmbPrinters.SelectedItem = lastSaved;
                return;
            }

            if (cmbPrinters.Items.Contains(defaultPrinter))
            {
                cmbPrinters.SelectedItem = defaultPrinter;
                return;
            }

            // Reached only when neither the saved nor the default printer name is in the list.
            cmbPrinters.SelectedIndex = 0;
        }

        // ---------------- INFO TIENDA ----------------

        private void LoadStoreInfo()
        {
            try
            {
                using (MySqlConnection conn = GetConn())
                {
                    conn.Open();

                    // The first header line of descriptor row 1 is used as the store name.
                    using (MySqlCommand cmd = new MySqlCommand(
                        "SELECT line_1 FROM descriptors_headers WHERE descriptors_headers_id = 1", conn))
                    {
                        using (MySqlDataReader rd = cmd.ExecuteReader())
                        {
                            if (rd.Read() && !rd.IsDBNull(0))
                            {
                                storeName = rd.GetString(0);
                            }
                        }
                    }

                    // The three trailer lines of descriptor row 1 map, in order, to the CIF, the
                    // address and the phone.
                    using (MySqlCommand cmd = new MySqlCommand(
                        "SELECT line_1, line_2, line_3 FROM descriptors_trailers WHERE descriptors_trailers_id = 1", conn))
                    {
                        using (MySqlDataReader rd = cmd.ExecuteReader())
                        {
                            if (rd.Read())
                            {
                                if (!rd.IsDBNull(0)) storeCif = rd.GetString(0);
                                if (!rd.IsDBNull(1)) storeAddress = rd.GetString(1);
                                if (!rd.IsDBNull(2)) storePhone = rd.GetString(2);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure keeps whatever fields were already read and leaves the rest empty;
                // loading the form still continues.
                MessageBox.Show("No se pudo cargar la información del encabezado:\n" + ex.Message,
                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // ---------------- CONSULTA DE INFORME (RANGO) ----------------

        private void LoadDailySummaryRange(DateTime startDate, DateTime endDate)
        {
            // Saved before the query runs, so the ticket header and print job name show the
            // requested period even when the query fails.
            lastStartDate = startDate;
            lastEndDate = endDate;

            // Business days run from 06:00 to 06:00: for start day S and end day E the range is S
            // 06:00 up to, but not including, E+1 06:00.
            DateTime startRange = startDate.Date.AddHours(6);
            DateTime endRange = endDate.Date.AddDays(1).AddHours(6);

            // Subtracting 6 hours before taking the date assigns each order to its business day,
            // e.g. an order at 02:00 on day D+1 counts under day D. Rows with a return time are
            // excluded, and each group sums actual_price minus product_price per day and item
            // name.
            string sql =
@"SELECT DATE(DATE_SUB(order_time, INTERVAL 6 HOUR)) AS order_date,
         menu_item_name,
         SUM(actual_price - product_price) AS TOTAL
  FROM history_order_detail
  WHERE menu_item_id = -4
    AND return_time IS NULL
    AND order_time >= @start
    AND order_time <  @end
  GROUP BY DATE(DATE_SUB(order_time, INTERVAL 6 HOUR)), menu_item_name
  ORDER BY order_date ASC";

            try
            {
                using (MySqlConnection conn = GetConn())
                {
                    conn.Open();

                    DataTable daily = new DataTable();

                    using (MySqlCommand cmd = new MySqlCommand(sql, conn))
                    {
                        // Values are passed as parameters, and together with the `<` on @end they
                        // form a half-open interval, so an order at exactly 06:00 belongs to the
                        // following business day.
                        cmd.Parameters.AddWithValue("@start", startRange);
                        cmd.Parameters.AddWithValue("@end", endRange);

                        using (MySqlDataAdapter da = new MySqlDataAdapter(cmd))
                        {
                            // `daily` holds one row per business day and payment name, ordered by
                            // day.
                            da.Fill(daily);
                        }
                    }

                    // Preparar estructura
                    paymentTypes = new List<string>();
                    // Both collections are reset at the start of each query, so no payment type or
                    // total carries over from a previous range.
                    resumenPayTotals = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);

                    // Collects distinct payment names without regard to letter case; these become
                    // the dynamic columns.
                    HashSet<string> payTypeSet = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    Dictionary<DateTime, Dictionary<string, decimal>> dailyByDayAndPay =
                        new Dictionary<DateTime, Dictionary<string, decimal>>();

                    // Read once per query, so every cash row in this run uses the same percentage.
                    decimal cashFactor = GetCashRateFactor();

                    // Construcción de diccionarios diarios y totales por forma de pago
                    foreach (DataRow row in daily.Rows)
                    {
                        // `.Date` drops any time part so all rows for one business day share the
                        // same dictionary key.
                        DateTime day = Convert.ToDateTime(row["order_date"]).Date;
                        string payType = row["menu_item_name"].ToString();
                        // A NULL sum is treated as 0.
                        decimal total = row["TOTAL"] == DBNull.Value ? 0m : Convert.ToDecimal(row["TOTAL"]);

                        // Blank names get no column of their own, but their amounts are still
                        // added into the day totals and summary below.
                        if (!string.IsNullOrWhiteSpace(payType))
                        {
                            payTypeSet.Add(payType);
                        }

                        // Aplicar % efectivo SOLO a la forma de pago "Efectivo"
                        if (payType.Equals("Efectivo", StringComparison.OrdinalIgnoreCase))
                        {
                            // Only the payment named "Efectivo" (any case) is scaled, e.g. 200.00
                            // at 75% becomes 150.00, rounded to cents with halves away from zero.
                            total = Math.Round(total * cashFactor, 2, MidpointRounding.AwayFromZero);
                        }

                        // Guardar en el diccionario diario
                        if (!dailyByDayAndPay.ContainsKey(day))
                        {
                            dailyByDayAndPay[day] = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
                        }

                        if (!dailyByDayAndPay[day].ContainsKey(payType))
                        {
                            dailyByDayAndPay[day][payType] = 0m;
                        }

                        // The inner dictionary is case-insensitive, so rows whose names differ
                        // only in case add into one amount for that day.
                        dailyByDayAndPay[day][payType] += total;

                        // Acumular en el resumen por forma de pago (modo 2)
                        if (!resumenPayTotals.ContainsKey(payType))
                        {
                            resumenPayTotals[payType] = 0m;
                        }
                        // The period-wide amount per payment type is built in the same pass and
                        // already includes the cash factor.
                        resumenPayTotals[payType] += total;
                    }

                    // Ordenar formas de pago alfabéticamente para columnas dinámicas
                    paymentTypes = new List<string>(payTypeSet);
                    // Sorted with the default culture-aware string comparison; this order fixes
                    // both the grid columns and the printed columns.
                    paymentTypes.Sort();

                    // Totales por día
                    Dictionary<DateTime, decimal> dailyTotals = new Dictionary<DateTime, decimal>();
                    // Each day total is the sum of all its payment amounts after the cash factor,
                    // including blank-named ones that have no column.
                    foreach (var kvPair in dailyByDayAndPay)
                    {
                        decimal sum = 0m;
                        foreach (var v in kvPair.Value.Values)
                        {
                            sum += v;
                        }
                        dailyTotals[kvPair.Key] = sum;
                    }

                    // Totales globales para resumen
                    resumenTotal = 0m;
                    // The period total is the sum of the day totals.
                    foreach (decimal tot in dailyTotals.Values)
                    {
                        resumenTotal += tot;
                    }

                    // Treats the total as including 10% IVA: 110.00 / 1.10 = 100.00 base and 10.00
                    // IVA; 10.00 gives a base of 9.09 and IVA of 0.91.
                    resumenBase = Math.Round(resumenTotal / 1.10m, 2, MidpointRounding.AwayFromZero);
                    resumenIva = Math.Round(resumenTotal - resumenBase, 2, MidpointRounding.AwayFromZero);

                    // Ordenar días
                    List<DateTime> orderedDays = new List<DateTime>(dailyTotals.Keys);
                    // Days are sorted as `DateTime` values before being formatted, so rows come
                    // out in date order.
                    orderedDays.Sort();

                    // MODO IVA
                    if (IsTaxMode)
                    {
                        // One row per business day holding the total and its 10% split.
                        DataTable taxTable = new DataTable();
                        taxTable.Columns.Add("Fecha", typeof(string));
                        taxTable.Columns.Add("Total", typeof(decimal));
                        taxTable.Columns.Add("Base", typeof(decimal));
                        taxTable.Columns.Add("IVA10%", typeof(decimal));

                        foreach (DateTime d in orderedDays)
                        {
                            decimal total = dailyTotals[d];
                            // Rounded per day, so the column sums printed later can differ by a
                            // cent or so from the period split computed from the whole total.
                            decimal baseAmt = Math.Round(total / 1.10m, 2, MidpointRounding.AwayFromZero);
                            decimal iva = Math.Round(total - baseAmt, 2, MidpointRounding.AwayFromZero);

                            DataRow r = taxTable.NewRow();
                            // The label has no year, e.g. "05-03"; rows are still ordered by the
                            // full date.
                            r["Fecha"] = d.ToString("dd-MM");
                            r["Total"] = total;
                            r["Base"] = baseAmt;
                            r["IVA10%"] = iva;
                            taxTable.Rows.Add(r);
                        }

                        reportTable = taxTable;
                    }
                    // MODO POR PAGO
                    else if (!IsResumenMode)
                    {
                        // Columns are Fecha, Total, then one decimal column per payment type in
                        // sorted order.
                        DataTable pagosTable = new DataTable();
                        pagosTable.Columns.Add("Fecha", typeof(string));
                        pagosTable.Columns.Add("Total", typeof(decimal));

                        foreach (string payType in paymentTypes)
                        {
                            // Column names equal the payment names, which is how the print code
                            // finds each amount later.
                            pagosTable.Columns.Add(payType, typeof(decimal));
                        }

                        foreach (DateTime d in orderedDays)
                        {
                            DataRow r = pagosTable.NewRow();
                            r["Fecha"] = d.ToString("dd-MM");
                            r["Total"] = dailyTotals[d];

                            Dictionary<string, decimal> perPayDict;
                            // Every day in `orderedDays` comes from `dailyByDayAndPay`, so the
                            // lookup finds it; payment types missing on a day are written as 0.
                            if (dailyByDayAndPay.TryGetValue(d, out perPayDict))
                            {
                                foreach (string payType in paymentTypes)
                                {
                                    decimal colValue;
                                    if (perPayDict.TryGetValue(payType, out colValue))
                                    {
                                        r[payType] = colValue;
                                    }
                                    else
                                    {
                                        r[payType] = 0m;
                                    }
                                }
                            }
                            else
                            {
                                foreach (string payType in paymentTypes)
                                {
                                    r[payType] = 0m;
                                }
                            }

                            pagosTable.Rows.Add(r);
                        }

                        reportTable = pagosTable;
                    }
                    // MODO 2 = RESUMEN TOTAL (solo preview simple en ticket)
                    else
                    {
                        // A single "RESUMEN" row under the `Dummy` column only satisfies the
                        // row-count checks that enable preview and printing; the summary ticket
                        // draws from the resumen fields instead.
                        DataTable resumenTable = new DataTable();
                        resumenTable.Columns.Add("Dummy", typeof(string));
                        DataRow rr = resumenTable.NewRow();
                        rr["Dummy"] = "RESUMEN";
                        resumenTable.Rows.Add(rr);

                        reportTable = resumenTable;
                    }

                    // The grid shows the same table the ticket is drawn from, including the
                    // placeholder row in summary mode.
                    dataGridView1.DataSource = reportTable;
                }

                // Siempre refrescar el ticket por si se han cambiado filtros
                RefreshTicketPreview();
            }
            catch (Exception ex)
            {
                // Query errors and errors while refreshing the preview both end here;
                // `reportTable` then keeps its previous contents.
                MessageBox.Show("Error al consultar el resumen:\n" + ex.Message,
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        // ---------------- FUNCIÓN COMÚN CONSULTA + PREVIEW ----------------

        private void DoQueryAndPreview()
        {
            // Only the calendar dates are used; `LoadDailySummaryRange` adds the 06:00 offsets.
            DateTime startDate = dtpStart.Value.Date;
            DateTime endDate = dtpEnd.Value.Date;

            // Equal dates are allowed and give a single business day.
            if (endDate < startDate)
            {
                MessageBox.Show("La fecha final no puede ser anterior a la fecha inicial.",
                    "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Guardar último modo seleccionado
            SaveLastModeIndex(cmbMode.SelectedIndex);

            // Rebuilds `reportTable` for the current mode and refreshes the preview.
            LoadDailySummaryRange(startDate, endDate);

            // Switches from the grid to the ticket preview when there are rows; an empty result
            // leaves both hidden.
            if (reportTable != null && reportTable.Rows.Count > 0)
            {
                dataGridView1.Visible = false;
                printPreviewControl1.Visible = true;
            }
            else
            {
                printPreviewControl1.Visible = false;
                dataGridView1.Visible = false;
            }
        }

        /// <summary>
        /// Queries with whatever dates and mode are currently selected.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            DoQueryAndPreview();
        }

        // ---------------- BOTÓN IMPRIMIR ----------------

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Printing requires a query that returned rows; the summary mode's placeholder row
            // counts.
            if (reportTable == null || reportTable.Rows.Count == 0)
            {
                MessageBox.Show("Primero consulte el informe.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Happens when no printers are installed.
            if (cmbPrinters.SelectedItem == null)
            {
                MessageBox.Show("Seleccione una impresora.", "Aviso",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string selectedPrinter = cmbPrinters.SelectedItem.ToString();
            // A new settings object targets the chosen printer for this job only.
            printDocument.PrinterSettings = new PrinterSettings
            {
                PrinterName = selectedPrinter
            };

            // Guardar última impresora usada
            SaveLastPrinter(selectedPrinter);

            // === NOMBRE DEL DOCUMENTO PARA IDENTIFICAR EN LA COLA ===
            string tiendaSegura = string.IsNullOrWhiteSpace(storeName) ? "" : storeName;
            // Shows the end as the day after the last business day because the period closes at
            // 06:00 on that day.
            DateTime finMostrado = lastEndDate.AddDays(1);

            printDocument.DocumentName = string.Format(
                "infomediario {0} {1:dd-MM-yyyy} a {2:dd-MM-yyyy}",
                tiendaSegura,
                lastStartDate,
                finMostrado
            );

            // Resets the cursor so printing starts at the first row even if a preview render was
            // in progress.
            currentRowIndex = 0;
            // `StandardPrintController` prints without the default progress dialog.
            printDocument.PrintController = new StandardPrintController();
            // Raises `PrintPage` repeatedly until a page sets `HasMorePages` to false.
            printDocument.Print();
        }

        // ---------------- PREVIEW TICKET (FULL) ----------------

        private void RefreshTicketPreview()
        {
            // With no rows, the preview is detached so it shows nothing instead of stale pages.
            if (reportTable == null || reportTable.Rows.Count == 0)
            {
                printPreviewControl1.Document = null;
                return;
            }

            // Rendering must start at row 0 or the preview would begin mid-report.
            currentRowIndex = 0;
            printPreviewControl1.Document = printDocument;
            printPreviewControl1.AutoZoom = false;
            printPreviewControl1.Zoom = 1.0;
            // Forces the preview to regenerate its pages, calling `PrintDocument_PrintPage` with
            // the current mode.
            printPreviewControl1.InvalidatePreview();
        }

        // ---------------- BOTONES FECHA ----------------

        private void btnToday_Click(object sender, EventArgs e)
        {
            // Sets both pickers to today and queries at once, covering today 06:00 to tomorrow
            // 06:00.
            DateTime today = DateTime.Today;
            dtpStart.Value = today;
            dtpEnd.Value = today;
            DoQueryAndPreview();
        }

        private void btnYesterday_Click(object sender, EventArgs e)
        {
            // One business day starting yesterday at 06:00.
            DateTime yesterday = DateTime.Today.AddDays(-1);
            dtpStart.Value = yesterday;
            dtpEnd.Value = yesterday;
            DoQueryAndPreview();
        }

        private void btnThisMonth_Click(object sender, EventArgs e)
        {
            DateTime today = DateTime.Today;
            DateTime firstDay = new DateTime(today.Year, today.Month, 1);
            // One month after the first day minus one day gives the last day, e.g. day 30 for a
            // 30-day month.
            DateTime lastDay = firstDay.AddMonths(1).AddDays(-1);

            dtpStart.Value = firstDay;
            dtpEnd.Value = lastDay;
            DoQueryAndPreview();
        }

        private void btnLastMonth_Click(object sender, EventArgs e)
        {
            DateTime today = DateTime.Today;
            DateTime firstDayThisMonth = new DateTime(today.Year, today.Month, 1);
            DateTime firstDayLastMonth = firstDayThisMonth.AddMonths(-1);
            // The day before the first of this month is the last day of last month.
            DateTime lastDayLastMonth = firstDayThisMonth.AddDays(-1);

            dtpStart.Value = firstDayLastMonth;
            dtpEnd.Value = lastDayLastMonth;
            DoQueryAndPreview();
        }

        private void btnThisQuarter_Click(object sender, EventArgs e)
        {
            DateTime today = DateTime.Today;
            // Integer division maps any month to its quarter's first month, e.g. month 8: (8 - 1)
            // / 3 = 2, 2 * 3 + 1 = 7.
            int startMonth = ((today.Month - 1) / 3) * 3 + 1;
            DateTime firstDay = new DateTime(today.Year, startMonth, 1);
            DateTime lastDay = firstDay.AddMonths(3).AddDays(-1);

            dtpStart.Value = firstDay;
            dtpEnd.Value = lastDay;
            DoQueryAndPreview();
        }

        /// <summary>
        /// Saves the new mode so it is restored on the next start.
        /// </summary>
        private void cmbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Guardar cambio de modo de informe
            SaveLastModeIndex(cmbMode.SelectedIndex);

            // Si ya hay datos de informe, tiene sentido refrescar el preview
            if (reportTable != null && reportTable.Rows.Count > 0)
            {
                // Requeries rather than reformatting, because each mode needs a different
                // `reportTable` shape.
                DoQueryAndPreview();
            }
        }

        /// <summary>
        /// Changes are ignored while the selector is disabled remotely.
        /// </summary>
        private void cmbCashRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Si no está habilitado por la web, ignorar cambios
            if (!efectivoRateEnabled)
                return;

            // Cuando cambie el % efectivo, si ya hay datos de informe,
            // recalculamos Total y Efectivo para ese tramo.
            if (reportTable != null && reportTable.Rows.Count > 0)
            {
                // The cash factor is applied inside the query, so the data must be reloaded for
                // the new percentage to take effect.
                DoQueryAndPreview();
            }
        }

        // ---------------- IMPRESIÓN (FULL TICKET) ----------------

        // Paginado + encabezado + modo POR PAGO / POR IVA / RESUMEN TOTAL
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // A guard for renders started without data; ends the job after one blank page.
            if (reportTable == null || reportTable.Rows.Count == 0)
            {
                e.HasMorePages = false;
                return;
            }

            // MODO 2 -> SOLO RESUMEN
            if (IsResumenMode)
            {
                // The summary is always drawn on a single page.
                PrintResumenMode(e);
                return;
            }

            // MODOS 0 Y 1 (POR PAGO / POR IVA)
            if (IsTaxMode)
            {
                // Chooses the layout from the current mode, matching the columns `reportTable` was
                // built with.
                PrintTaxMode(e);
            }
            else
            {
                PrintPaymentsMode(e);
            }
        }

        // ANCHOS Y POSICIONES PARA POR PAGO
        private int COL_X_FECHA = 10;
        /// <summary>
        /// Fixed x positions in the print `Graphics` units; payment column i starts at 100 + 50 *
        /// i, e.g. the fourth type (i = 3) at 250.
        /// </summary>
        private int COL_X_TOTAL = 50;
        private int COL_X_PAY_START = 100;
        private int COL_PAY_SPACING = 50;

        // Columnas para modo POR IVA
        private int COL2_X_FECHA = 10;
        /// <summary>
        /// Column positions for Fecha, Total, Base and IVA10% in the tax layout.
        /// </summary>
        private int COL2_X_TOTAL = 50;
        private int COL2_X_BASE = 100;
        private int COL2_X_IVA = 150;

        // MODO 0: POR PAGO (columnas dinámicas)
        private void PrintPaymentsMode(PrintPageEventArgs e)
        {
            Rectangle bounds = e.PageBounds;
            // Keeps a 20-unit margin at the bottom of the page.
            int maxHeight = bounds.Height - 20;

            Font font = new Font("Bahnschrift Condensed", 10);
            Font fontBold = new Font("Bahnschrift Condensed", 10, FontStyle.Bold);
            // Line spacing is the font height plus 4 units.
            int lineHeight = (int)font.GetHeight(e.Graphics) + 4;
            // Each page starts drawing near its top edge.
            int currentY = 10;

            // En la primera página imprimimos cabecera + títulos de columnas
            if (currentRowIndex == 0)
            {
                // The header and column titles are drawn only when the cursor is at row 0, i.e. on
                // the first page.
                DrawHeader(e, ref currentY, font, fontBold, 0, 280);

                // Títulos de columnas
                e.Graphics.DrawString("Fecha", fontBold, Brushes.Black, COL_X_FECHA, currentY);
                e.Graphics.DrawString("Total", fontBold, Brushes.Black, COL_X_TOTAL, currentY);

                for (int i = 0; i < paymentTypes.Count; i++)
                {
                    // Uses the same spacing as the value cells so titles line up with their
                    // amounts.
                    int x = COL_X_PAY_START + (i * COL_PAY_SPACING);
                    string hdr = paymentTypes[i];
                    // Titles longer than 8 characters are cut to their first 8 so they fit the
                    // 50-unit column spacing.
                    if (hdr.Length > 8) hdr = hdr.Substring(0, 8); // acortar nombres largos
                    e.Graphics.DrawString(hdr, fontBold, Brushes.Black, x, currentY);
                }

                currentY += lineHeight;
                // The rule under the titles spans x = 5 to 280, the ticket width used throughout.
                e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
                currentY += 4;
            }

            // Continues from where the previous page stopped.
            while (currentRowIndex < reportTable.Rows.Count)
            {
                DataRow row = reportTable.Rows[currentRowIndex];
                string fecha = row["Fecha"].ToString();
                decimal total = row["Total"] == DBNull.Value ? 0m : Convert.ToDecimal(row["Total"]);

                e.Graphics.DrawString(fecha, font, Brushes.Black, COL_X_FECHA, currentY);
                e.Graphics.DrawString(total.ToString("0.00"), font, Brushes.Black, COL_X_TOTAL, currentY);

                for (int i = 0; i < paymentTypes.Count; i++)
                {
                    string payName = paymentTypes[i];
                    decimal val = 0m;
                    // The column check keeps lookups working if the table and `paymentTypes` ever
                    // differ; missing values print as 0.00.
                    if (reportTable.Columns.Contains(payName) && row[payName] != DBNull.Value)
                    {
                        val = Convert.ToDecimal(row[payName]);
                    }

                    int x = COL_X_PAY_START + (i * COL_PAY_SPACING);
                    e.Graphics.DrawString(val.ToString("0.00"), font, Brushes.Black, x, currentY);
                }

                currentY += lineHeight;
                currentRowIndex++;

                // The break is tested after each row, leaving room for two more lines; if it
                // triggers after the last row, the totals are printed on the next page, which has
                // no header.
                if (currentY + lineHeight * 2 > maxHeight)
                {
                    e.HasMorePages = true;
                    // Fonts are created per page and disposed on both exits.
                    font.Dispose();
                    fontBold.Dispose();
                    return;
                }
            }

            // TOTALES GLOBALES POR COLUMNA
            currentY += 10;
            e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
            currentY += 6;

            decimal grandTotal = 0m;
            // Column totals are recomputed from the table rows, not taken from `resumenPayTotals`.
            Dictionary<string, decimal> colTotals = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            foreach (string payName in paymentTypes)
            {
                colTotals[payName] = 0m;
            }

            // Sums all rows, not just those on this page, so the totals cover the whole period.
            foreach (DataRow r in reportTable.Rows)
            {
                if (r["Total"] != DBNull.Value)
                {
                    grandTotal += Convert.ToDecimal(r["Total"]);
                }

                foreach (string payName in paymentTypes)
                {
                    if (reportTable.Columns.Contains(payName) && r[payName] != DBNull.Value)
                    {
                        colTotals[payName] += Convert.ToDecimal(r[payName]);
                    }
                }
            }

            // Línea de totales (etiqueta TOTAL en columna FECHA)
            e.Graphics.DrawString("TOTAL", fontBold, Brushes.Black, COL_X_FECHA, currentY);
            e.Graphics.DrawString(grandTotal.ToString("0.00"), fontBold, Brushes.Black, COL_X_TOTAL, currentY);

            for (int i = 0; i < paymentTypes.Count; i++)
            {
                string payName = paymentTypes[i];
                decimal v = 0m;
                // A missing entry leaves `v` at 0.
                colTotals.TryGetValue(payName, out v);
                int x = COL_X_PAY_START + (i * COL_PAY_SPACING);
                e.Graphics.DrawString(v.ToString("0.00"), fontBold, Brushes.Black, x, currentY);
            }

            currentY += lineHeight;

            // The timestamp is the moment of rendering, so preview and print can show different
            // times.
            string info = "Generado: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            e.Graphics.DrawString(info, font, Brushes.Black, COL_X_FECHA, currentY);

            // Resets the cursor so the next preview or print starts from the first row.
            currentRowIndex = 0;
            e.HasMorePages = false;
            font.Dispose();
            fontBold.Dispose();
        }

        // MODO 1: POR IVA (Total, Base, IVA10%)
        private void PrintTaxMode(PrintPageEventArgs e)
        {
            Rectangle bounds = e.PageBounds;
            // Same page limits and line spacing as the per-payment layout.
            int maxHeight = bounds.Height - 20;

            Font font = new Font("Bahnschrift Condensed", 10);
            Font fontBold = new Font("Bahnschrift Condensed", 10, FontStyle.Bold);
            int lineHeight = (int)font.GetHeight(e.Graphics) + 4;
            int currentY = 10;

            // Header and column titles only on the first page.
            if (currentRowIndex == 0)
            {
                DrawHeader(e, ref currentY, font, fontBold, 0, 280);

                // Cabecera de columnas
                e.Graphics.DrawString("Fecha", fontBold, Brushes.Black, COL2_X_FECHA, currentY);
                e.Graphics.DrawString("Total", fontBold, Brushes.Black, COL2_X_TOTAL, currentY);
                e.Graphics.DrawString("Base", fontBold, Brushes.Black, COL2_X_BASE, currentY);
                e.Graphics.DrawString("IVA10%", fontBold, Brushes.Black, COL2_X_IVA, currentY);

                currentY += lineHeight;
                e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
                currentY += 4;
            }

            // Draws stored values without recomputing them, so the ticket matches the grid.
            while (currentRowIndex < reportTable.Rows.Count)
            {
                DataRow row = reportTable.Rows[currentRowIndex];
                string fecha = row["Fecha"].ToString();
                decimal total = row["Total"] == DBNull.Value ? 0m : Convert.ToDecimal(row["Total"]);
                decimal baseAmt = row["Base"] == DBNull.Value ? 0m : Convert.ToDecimal(row["Base"]);
                decimal iva = row["IVA10%"] == DBNull.Value ? 0m : Convert.ToDecimal(row["IVA10%"]);

                e.Graphics.DrawString(fecha, font, Brushes.Black, COL2_X_FECHA, currentY);
                e.Graphics.DrawString(total.ToString("0.00"), font, Brushes.Black, COL2_X_TOTAL, currentY);
                e.Graphics.DrawString(baseAmt.ToString("0.00"), font, Brushes.Black, COL2_X_BASE, currentY);
                e.Graphics.DrawString(iva.ToString("0.00"), font, Brushes.Black, COL2_X_IVA, currentY);

                currentY += lineHeight;
                currentRowIndex++;

                // Same page-break rule as the per-payment layout.
                if (currentY + lineHeight * 2 > maxHeight)
                {
                    e.HasMorePages = true;
                    font.Dispose();
                    fontBold.Dispose();
                    return;
                }
            }

            // Totales
            currentY += 10;
            e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
            currentY += 6;

            decimal grandTotal = 0m;
            decimal grandBase = 0m;
            decimal grandIva = 0m;

            // Grand base and IVA are sums of the rounded daily values, not a fresh split of the
            // grand total.
            foreach (DataRow r in reportTable.Rows)
            {
                if (r["Total"] != DBNull.Value) grandTotal += Convert.ToDecimal(r["Total"]);
                if (r["Base"] != DBNull.Value) grandBase += Convert.ToDecimal(r["Base"]);
                if (r["IVA10%"] != DBNull.Value) grandIva += Convert.ToDecimal(r["IVA10%"]);
            }

            e.Graphics.DrawString("TOTAL", fontBold, Brushes.Black, COL2_X_FECHA, currentY);
            e.Graphics.DrawString(grandTotal.ToString("0.00"), fontBold, Brushes.Black, COL2_X_TOTAL, currentY);
            e.Graphics.DrawString(grandBase.ToString("0.00"), fontBold, Brushes.Black, COL2_X_BASE, currentY);
            e.Graphics.DrawString(grandIva.ToString("0.00"), fontBold, Brushes.Black, COL2_X_IVA, currentY);

            currentY += lineHeight;

            string info = "Generado: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            e.Graphics.DrawString(info, font, Brushes.Black, COL2_X_FECHA, currentY);

            // Cursor reset after the final page so later renders start over.
            currentRowIndex = 0;
            e.HasMorePages = false;
            font.Dispose();
            fontBold.Dispose();
        }

        // MODO 2: POR RESUMEN TOTAL (solo totales, no detalle por día)
        private void PrintResumenMode(PrintPageEventArgs e)
        {
            Rectangle bounds = e.PageBounds;
            // Used only to stop the payment list; this layout never requests another page.
            int maxHeight = bounds.Height - 20;

            Font font = new Font("Bahnschrift Condensed", 10);
            Font fontBold = new Font("Bahnschrift Condensed", 10, FontStyle.Bold);
            int lineHeight = (int)font.GetHeight(e.Graphics) + 4;
            int currentY = 10;

            // The summary always draws the header, since it has no row cursor.
            DrawHeader(e, ref currentY, font, fontBold, 0, 280);

            currentY += 2;

            // Título del resumen
            e.Graphics.DrawString("RESUMEN TOTAL PERIODO", fontBold, Brushes.Black, 10, currentY);

            currentY += lineHeight;
            e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
            currentY += lineHeight;

            // Total periodo
            e.Graphics.DrawString("Total periodo:", font, Brushes.Black, 10, currentY);
            // Amounts are drawn at x = 140 so they line up in one column after the labels.
            e.Graphics.DrawString(resumenTotal.ToString("0.00"), fontBold, Brushes.Black, 140, currentY);
            currentY += lineHeight;

            currentY += 4;
            e.Graphics.DrawString("Por forma de pago:", fontBold, Brushes.Black, 10, currentY);
            currentY += lineHeight;

            // Distribución por forma de pago
            foreach (string payType in paymentTypes)
            {
                decimal value;
                // A type with no entry stays at 0.
                resumenPayTotals.TryGetValue(payType, out value);

                string label = payType;
                if (string.IsNullOrWhiteSpace(label))
                    label = "Otros";

                e.Graphics.DrawString(label + ":", font, Brushes.Black, 10, currentY);
                e.Graphics.DrawString(value.ToString("0.00"), font, Brushes.Black, 140, currentY);
                currentY += lineHeight;

                // Stops listing payment types once the next line would pass the page limit; the
                // remaining types are not drawn and the rest of the summary follows on the same
                // page.
                if (currentY + lineHeight > maxHeight)
                    break; // por si hay muchas formas de pago
            }

            currentY += 4;
            e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
            currentY += lineHeight;

            // Base e IVA globales (siempre al 10% sobre el total)
            e.Graphics.DrawString("Base 10%:", font, Brushes.Black, 10, currentY);
            // The base and IVA come from the period total computed in `LoadDailySummaryRange`.
            e.Graphics.DrawString(resumenBase.ToString("0.00"), font, Brushes.Black, 140, currentY);
            currentY += lineHeight;

            e.Graphics.DrawString("IVA 10%:", font, Brushes.Black, 10, currentY);
            e.Graphics.DrawString(resumenIva.ToString("0.00"), font, Brushes.Black, 140, currentY);
            currentY += lineHeight;

            string info = "Generado: " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            e.Graphics.DrawString(info, font, Brushes.Black, 10, currentY);

            // The cursor is not used by this layout, but resetting it keeps later renders starting
            // at row 0.
            currentRowIndex = 0;
            e.HasMorePages = false;
            font.Dispose();
            fontBold.Dispose();
        }

        // Dibuja encabezado + datos + período en el ticket
        private void DrawHeader(PrintPageEventArgs e, ref int currentY, Font font, Font fontBold, int left, int ticketWidth)
        {
            // Header spacing is the font height plus 2, tighter than the plus 4 used for report
            // rows.
            int lineHeight = (int)font.GetHeight(e.Graphics) + 2;
            int headerLineHeight = (int)fontBold.GetHeight(e.Graphics) + 2;

            if (!string.IsNullOrWhiteSpace(storeName))
            {
                // The store name is printed in upper case and bold, centred and wrapped within the
                // ticket width.
                DrawCenteredWrapped(e.Graphics, storeName.ToUpperInvariant(), fontBold, Brushes.Black, left, ticketWidth, ref currentY, headerLineHeight);
            }

            if (!string.IsNullOrWhiteSpace(storeAddress))
            {
                DrawCenteredWrapped(e.Graphics, storeAddress, font, Brushes.Black, left, ticketWidth, ref currentY, lineHeight);
            }

            if (!string.IsNullOrWhiteSpace(storeCif))
            {
                DrawCenteredWrapped(e.Graphics, storeCif, font, Brushes.Black, left, ticketWidth, ref currentY, lineHeight);
            }

            if (!string.IsNullOrWhiteSpace(storePhone))
            {
                DrawCenteredWrapped(e.Graphics, storePhone, font, Brushes.Black, left, ticketWidth, ref currentY, lineHeight);
            }

            // The end is shown as the day after the last selected day, e.g. selecting day D alone
            // prints D 06:00 to D+1 06:00.
            DateTime visibleEnd = lastEndDate.AddDays(1);

            // Drawn left-aligned and unwrapped, unlike the store lines above.
            string periodo = $"Periodo: {lastStartDate:dd-MM-yyyy} 06:00 a {visibleEnd:dd-MM-yyyy} 06:00";
            e.Graphics.DrawString(periodo, fontBold, Brushes.Black, left, currentY);
            currentY += headerLineHeight;

            // The divider and the spacing after it set where the column titles or summary begin.
            e.Graphics.DrawLine(Pens.Black, 5, currentY, 280, currentY);
            currentY += lineHeight;
        }

        // Texto centrado con salto y wrap automático
        private void DrawCenteredWrapped(Graphics g, string text, Font font, Brush brush, int left, int maxWidth, ref int y, int lineHeight)
        {
            // Blank text draws nothing and leaves `y` unchanged.
            if (string.IsNullOrWhiteSpace(text))
                return;

            string remaining = text;

            while (remaining.Length > 0)
            {
                // Starts from the whole remaining text and shortens it one character at a time
                // until the measured width fits `maxWidth`.
                int count = remaining.Length;
                string part;
                for (; count > 0; count--)
                {
                    string test = remaining.Substring(0, count);
                    SizeF size = g.MeasureString(test, font);
                    if (size.Width <= maxWidth)
                        break;
                }

                // Zero means not even one character fits, so the rest of the text is not drawn.
                if (count == 0)
                    break;

                // Splits on characters rather than words, so a line may end in the middle of a
                // word.
                part = remaining.Substring(0, count);
                SizeF partSize = g.MeasureString(part, font);
                // Centres the piece within the width, e.g. a 200-wide piece in a 280-wide ticket
                // with left 0 is drawn at x = 40.
                float x = left + (maxWidth - partSize.Width) / 2f;

                g.DrawString(part, font, brush, x, y);
                y += lineHeight;

                // Stops once the whole remaining text fitted on this line.
                if (count >= remaining.Length)
                    break;

                // Moves on to the characters that did not fit, which go on the next line.
                remaining = remaining.Substring(count);
            }
        }
    }
}
