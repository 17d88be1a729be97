/*
 * A Windows Forms dialog that runs one payment operation held by the controller. When shown, or on
 * retry, it builds a service manager, makes the sale folio unique, syncs products and lays out
 * only the reference fields the product uses; success shows the Process button and failure shows
 * the Retry button. Processing disables the inputs and shows the progress bar, which also serves
 * as the "in process" flag that blocks closing. It sends the transaction, prints a receipt and
 * writes the serialized response to the controller's target file. Closing before a transaction
 * finishes asks for confirmation and writes a cancel response instead.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

using dorladex.mrRPM.Data;
using dorladex.mrRPM.Receipt;
using dorladex.Utils;

using InputInfo = dorladex.mrRPM.Data.RpmDoTransactionInfo;
using Settings = dorladex.mrRPM.Properties.Settings;

namespace dorladex.mrRPM
{
    public class PaymentProcessForm : Form
    {
        private IContainer components;

        private System.Windows.Forms.GroupBox ProductGroupBox;

        private System.Windows.Forms.Button ProcessButton;

        private System.Windows.Forms.Label PosTransactionIdLabel;

        private System.Windows.Forms.Label Reference3Label;

        private System.Windows.Forms.TextBox Reference2TextBox;

        private System.Windows.Forms.TextBox Reference1TextBox;

        private System.Windows.Forms.TextBox PosTransactionIdTextBox;

        private System.Windows.Forms.Label Reference2Label;

        private System.Windows.Forms.TextBox Reference3TextBox;

        private System.Windows.Forms.Label Reference1Label;

        private System.Windows.Forms.TextBox AmountTextBox;

        private System.Windows.Forms.Button RetryButton;

        private System.Windows.Forms.TextBox CommissionTextBox;

        private System.Windows.Forms.Label CommissionLabel;

        private System.Windows.Forms.ProgressBar ProgressBar;

        private System.Windows.Forms.Label ConfirmationLabel;

        private System.Windows.Forms.TextBox Reference3ConfirmationTextBox;

        private System.Windows.Forms.TextBox Reference2ConfirmationTextBox;

        private System.Windows.Forms.TextBox Reference1ConfirmationTextBox;

        private System.Windows.Forms.Label ErrorLabel;

        /// <summary>
        /// Supplies the operation data, the manager factory and the target file for the response.
        /// </summary>
        private OperationController Controller { get; set; }

        private static readonly string FormTitle = "mrRPM";

        /// <summary>
        /// Reads through to the controller on every access, so assigning FolVta here changes the
        /// controller's own object, which must be a reference type for that assignment to compile.
        /// </summary>
        private InputInfo Operation
        {
            get { return Controller.DoTransactionInfo; }
        }

        /// <summary>
        /// Set by PrepareProductUI and null until setup gets that far; the layout, the conciliation
        /// file and the receipt all read it.
        /// </summary>
        private Product Product { get; set; }

        private ReceiptManager ReceiptManager { get; set; }

        /// <summary>
        /// Only the receipt manager and the window placement are set up here; all work against the
        /// service waits for the Shown event.
        /// </summary>
        public PaymentProcessForm(OperationController controller)
        {
            Controller = controller ?? throw new ArgumentNullException(nameof(controller));

            InitReceiptManager();
            InitializeComponent();
            SetDesktopTopCenterLocation();
        }

        private void InitReceiptManager()
        {
            var reportConfiguration = Settings.Default.ReceiptConfiguration;
            var reportTemplate = Settings.Default.ReceiptTemplate;

            // The printer name comes from the static OperationController.Config rather than from
            // the injected controller.
            ReceiptManager = new ReceiptManager(reportConfiguration, reportTemplate, OperationController.Config.PrinterName);
        }

        /// <summary>
        /// Replaced on every SetupAsync call, so a retry starts with a new manager.
        /// </summary>
        public RPMServiceManager Manager { get; private set; }

        private void PaymentProcessForm_Activated(object sender, EventArgs e)
        {
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Retry runs the same setup as the first display.
        /// </summary>
        private async void RetryButton_Click(object sender, EventArgs e)
        {
            await InitUIAsync();
        }

        private async void PaymentProcessForm_Shown(object sender, EventArgs e)
        {
            await InitUIAsync();
        }

        /// <summary>
        /// Exactly one of the two buttons stays visible: Process when setup succeeded, Retry when
        /// it failed.
        /// </summary>
        private async Task InitUIAsync()
        {
            var success = await SetupAsync();
            RetryButton.Visible = !(ProcessButton.Visible = success);
        }

        /// <summary>
        /// Returns true on success; on failure it returns whatever UIUtils.ShowError returns. The
        /// finally block re-enables the controls in either case.
        /// </summary>
        private async Task<bool> SetupAsync()
        {
            BeginUIProcess();
            try
            {
                Text = FormTitle;

                await SetupCoreAsync();
                PrepareOperationUI();

                return true;
            }
            catch (Exception exception)
            {
                return UIUtils.ShowError(this, exception);
            }
            finally
            {
                EndUIProcess();
            }
        }

        private void PrepareOperationUI()
        {
            UIProcess("Cargando operación...", PrepareOperationUICore);
        }

        private async Task PrepareOperationUIAsync()
        {
            await UIProcessAsync("Cargando operación...", PrepareOperationUICore);
        }

        /// <summary>
        /// Shows the message in the title while the action runs. On success it restores the bare
        /// title; on failure it leaves "(ERROR)" in the title and rethrows.
        /// </summary>
        private void UIProcess(string message, Action action)
        {
            UpdateStatus(message);
            try
            {
                action();
                message = string.Empty;
            }
            catch 
            { 
                message = "(ERROR)"; 
                throw; 
            }
            finally
            {
                UpdateStatus(message);
            }
        }
        
        /// <summary>
        /// The action runs on a thread-pool thread, while the title updates before and after the
        /// await happen on the caller's context.
        /// </summary>
        private async Task UIProcessAsync(string message, Action action)
        {
            UpdateStatus(message);
            try
            {
                await Task.Run(() =>
                {
                    action();
                });
                message = string.Empty;
            }
            catch 
            { 
                message = "(ERROR)"; 
                throw; 
            }
            finally
            {
                UpdateStatus(message);
            }
        }

        private void UpdateStatus(string message)
        {
            // Version.ToString(3) keeps major.minor.build, so version 1.2.3 with message "Cargando
            // operación..." gives "mrRPM v1.2.3 - Cargando operación...".
            var baseTitle = $"{FormTitle} v{GetAssemblyVersion()}";
            var details = string.IsNullOrWhiteSpace(message) ? String.Empty : $" - {message}";
            Text = $"{baseTitle}{details}";
        }

        private static string GetAssemblyVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }

        /// <summary>
        /// The folio shown here is the one EnsureOperationIsValid may already have rewritten, and
        /// ProcessTransactionAsync later parses it back from this box.
        /// </summary>
        private void PrepareOperationUICore()
        {
            AmountTextBox.Text = ConvertUtils.ToCurrency(Operation.Amount);
            CommissionTextBox.Text = ConvertUtils.ToCurrency(Operation.Recargo);
            PosTransactionIdTextBox.Text = Operation.FolVta.ToString();

            Reference1TextBox.Text = string.Empty;
            Reference2TextBox.Text = string.Empty;
            Reference3TextBox.Text = string.Empty;
        }

        /// <summary>
        /// The manager must exist before validation because the folio check queries it, and the
        /// product sync must finish before the product lookup.
        /// </summary>
        private async Task SetupCoreAsync()
        {
            Manager = Controller.CreateManager();

            EnsureOperationIsValid();
            await UIProcessAsync("Actualizando productos...", Manager.SyncProducts);
            UIProcess("Actualizando producto...", PrepareProductUI);
        }

        private void EnsureOperationIsValid()
        {
            if (Operation.FolVta < 1)
                throw new Exception("Folio de venta no puede ser menor a 1.");

            // A zero amount, or a folio the manager already knows, gets a prefixed replacement
            // folio.
            if (Operation.Amount == 0 || Manager.ExistsPosTransaction(Operation.FolVta))
                Operation.FolVta = GetUniqueFolVta(Operation.FolVta);
        }

        /// <summary>
        /// Prepends a growing prefix as text: folio 45 tries 10045, then 10145, 10245 and so on
        /// until the manager reports the number unused. int.Parse throws OverflowException once the
        /// joined digits exceed the int range.
        /// </summary>
        private int GetUniqueFolVta(int folVtaSource)
        {
            const int firstPrefix = 100;

            var prefix = firstPrefix;
            int result;
            do
            {
                result = int.Parse($"{prefix++}{folVtaSource}");
            }
            while (Manager.ExistsPosTransaction(result));

            return result;
        }

        private void PrepareProductUI()
        {
            Product = Manager.GetProduct(Controller.DoTransactionInfo.ProductId);
            // A missing product aborts setup, which leaves Retry visible.
            if (Product == null)
                throw new Exception($"No se encontró el Producto con Id '{Operation.ProductId}'.");

            PrepareProductUICore();
        }

        /// <summary>
        /// Each hidden reference returns 35 pixels, and later visible references move up by the
        /// running total. Example: lengths 0, 8, 0 hide Ref1 and shrink the form by 35, lift Ref2
        /// by 35, then hide Ref3 and shrink by another 35, so the form is 70 pixels shorter.
        /// </summary>
        private void PrepareProductUICore()
        {
            ProductGroupBox.Text = Product.ProductName;

            var offset = SetupReference(Reference1TextBox, Reference1ConfirmationTextBox, Reference1Label, Product.Reference1, Product.LenghtRef1);
            offset += SetupReference(Reference2TextBox, Reference2ConfirmationTextBox, Reference2Label, Product.Reference2, Product.LenghtRef2, offset);
            SetupReference(Reference3TextBox, Reference3ConfirmationTextBox, Reference3Label, Product.Reference3, Product.LenghtRef3, offset);
        }

        /// <summary>
        /// A length of 0 marks the reference as unused: its controls are hidden and the controls
        /// below it, the group box and the form move up or shrink by a fixed step.
        /// </summary>
        private int SetupReference(TextBox textBox, TextBox confirmation, Label label, string reference, int length, int moveReference = 0)
        {
            if (length == 0)
            {
                label.Hide();
                textBox.Hide();
                confirmation.Hide();

                const int move = 35;
                ProgressBar.Top -= move;
                ProcessButton.Top -= move;
                RetryButton.Top -= move;
                ProductGroupBox.Height -= move;
                ErrorLabel.Top -= move;
                this.Height -= move;

                return move;
            }

            // The confirmation header appears as soon as any reference is in use.
            ConfirmationLabel.Visible = true;

            // A null reference name keeps the label text set in the designer.
            label.Text = reference ?? label.Text;
            // Both boxes share the same MaxLength, so the confirmation can't hold more characters
            // than the entry.
            textBox.MaxLength = confirmation.MaxLength = length;
            textBox.Text = confirmation.Text = string.Empty;

            label.Show();
            textBox.Show();
            confirmation.Show();

            label.Top -= moveReference;
            textBox.Top -= moveReference;
            confirmation.Top -= moveReference;

            return 0;
        }

        private void SetDesktopTopCenterLocation()
        {
            UIUtils.SetDesktopTopCenterLocation(this);
        }

        /// <summary>
        /// Checks run in order: a finished transaction closes freely, a running one blocks closing,
        /// and otherwise the user must confirm and a cancel response is written.
        /// </summary>
        private void PaymentProcessForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (TransactionDone)
                return;

            if (InProcess)
            {
                e.Cancel = true;
                return;
            }

            if (UIUtils.ShowConfirmation(this, "¿Seguro de cancelar la operación?", "Confirmación"))
            {
                SaveResponseFile(GetCancelResponse());
                return;
            }

            e.Cancel = true;
        }

        /// <summary>
        /// Every text field is set to an empty string, and the timestamp is the local time of the
        /// cancel.
        /// </summary>
        private ResponseInfo GetCancelResponse()
        {
            return new ResponseInfo
            {
                ResponseInfoId = 0,
                ResponseCode = "9**",
                ResponseMessage = "Operación cancelada por el usuario.",
                TransactionDate = DateTime.Now,
                ProviderAuthorization = string.Empty,
                LegalInformation = string.Empty,
                AditionalInfo1 = string.Empty,
                AditionalInfo2 = string.Empty,
                AditionalInfo3 = string.Empty,
                AditionalInfo4 = string.Empty,
                AditionalInfo5 = string.Empty,
                AditionalInfo6 = string.Empty
            };
        }

        /// <summary>
        /// On success ProcessTransaction closes the form, so the controls are re-enabled only when
        /// an exception reaches this handler.
        /// </summary>
        private async void ProcessButton_Click(object sender, EventArgs e)
        {
            HideFormError();

            if (!IsValid())
                return;

            BeginUIProcess();
            try
            {
                await ProcessTransaction();
            }
            catch (Exception exception)
            {
                EndUIProcess();
                ShowError(exception);
            }
        }

        /// <summary>
        /// Stops at the first mismatch, so at most one error appears per click.
        /// </summary>
        private bool IsValid()
        {
            if (!IsReferenceValid(Reference1TextBox, Reference1ConfirmationTextBox, Reference1Label))
                return false;

            if (!IsReferenceValid(Reference2TextBox, Reference2ConfirmationTextBox, Reference2Label))
                return false;

            if (!IsReferenceValid(Reference3TextBox, Reference3ConfirmationTextBox, Reference3Label))
                return false;

            return true;
        }

        /// <summary>
        /// Writes the message to the inline label and also shows the error dialog.
        /// </summary>
        private bool ShowError(Exception exception)
        {
            DisplayFormError(exception.Message);
            return UIUtils.ShowError(this, exception);
        }

        private bool ShowError(string message)
        {
            DisplayFormError(message);
            return UIUtils.ShowError(this, message, "Error");
        }

        private void DisplayFormError(string message)
        {
            ErrorLabel.Visible = true;
            ErrorLabel.Text = message;
        }

        private void HideFormError()
        {
            ErrorLabel.Visible = false;
            ErrorLabel.Text = string.Empty;
        }

        /// <summary>
        /// Hidden references always pass. The comparison is ordinal and case-sensitive, and on a
        /// mismatch both boxes are cleared and focus returns to the entry box.
        /// </summary>
        private bool IsReferenceValid(TextBox referenceTextBox, TextBox confirmationTextBox, Label referenceLabel)
        {
            if (!referenceTextBox.Visible)
                return true;

            if (referenceTextBox.Text.Equals(confirmationTextBox.Text, StringComparison.Ordinal))
                return true;

            ShowError($"{referenceLabel.Text} y la confirmación son diferentes.");
            referenceTextBox.Text = confirmationTextBox.Text = string.Empty;
            referenceTextBox.Focus();
            return false;
        }

        private void EndUIProcess()
        {
            UpdateEnabled(true);
        }

        /// <summary>
        /// Derived from the progress bar, which UpdateEnabled shows while controls are disabled.
        /// </summary>
        public bool InProcess
        {
            get { return ProgressBar.Visible; }
        }

        public bool TransactionDone { get; private set; }

        /// <summary>
        /// Only visible reference boxes are toggled. When re-enabling, focus goes to the first
        /// visible reference, and Update repaints at once because the handlers run on the UI
        /// thread.
        /// </summary>
        private void UpdateEnabled(bool enabled)
        {
            Invalidate();

            ProgressBar.Visible = !enabled;

            if (Reference1TextBox.Visible)
                Reference1TextBox.Enabled = Reference1ConfirmationTextBox.Enabled = enabled;
            if (Reference2TextBox.Visible)
                Reference2TextBox.Enabled = Reference2ConfirmationTextBox.Enabled = enabled;
            if (Reference3TextBox.Visible)
                Reference3TextBox.Enabled = Reference3ConfirmationTextBox.Enabled = enabled;

            if (enabled)
            {
                var focusedControl = 
                    Reference1TextBox.Visible ? Reference1TextBox : 
                    Reference2TextBox.Visible ? Reference2TextBox : 
                    Reference3TextBox.Visible ? Reference3TextBox : null;

                focusedControl?.Focus();
            }

            AmountTextBox.Enabled = enabled;
            PosTransactionIdTextBox.Enabled = enabled;
            ProcessButton.Enabled = enabled;
            PosTransactionIdTextBox.Enabled = enabled;

            Update();
        }

        private void BeginUIProcess()
        {
            UpdateEnabled(false);
        }

        /// <summary>
        /// TransactionDone is set just before Close, so FormClosing lets the close through even
        /// though the progress bar is still visible.
        /// </summary>
        private async Task ProcessTransaction()
        {
            EnsureInputIsValid();
            TransactionDone = false;

            await ProcessTransactionAsync();

            TransactionDone = true;
            Close();
        }
        private async Task ProcessTransactionAsync()
        {
            // Uses the folio shown on screen, which may be the prefixed unique one, instead of the
            // controller's original value.
            var request = Manager.CreateTransactionRequest(Operation.ProductId, Operation.Amount, int.Parse(PosTransactionIdTextBox.Text),
                Reference1TextBox.Text, Reference2TextBox.Text, Reference3TextBox.Text);

            var response = await Task.Run(() => Manager.DoTransaction(request));
            
            // On an expired clerk code, the code change is requested with null and the same
            // request is sent again. The change call's response is then overwritten, so only the
            // resent transaction's response is validated.
            if (response.IsClerkCodeExpired())
            {
                response = await Task.Run(() => ChangeClerkCodeInternalAsync());
                // Vuelve a hacer la petición.
                response = await Task.Run(() => Manager.DoTransaction(request));
            }

            // A non-OK response throws here, before any file or receipt. After that, conciliation
            // and print failures only show an error, so the response file is still written.
            EnsureIsValid(response);
            SaveConciliationFile(request, response);

            try
            {
                ReceiptManager.Print(response, request, Product);
            }
            catch (Exception ex)
            {
                ShowError("ERROR AL IMPRIMIR EL RECIBO: " + ex.Message);
            }
            SaveResponseFile(response);
        }

        private void SaveConciliationFile(RequestInfo request, ResponseInfo response)
        {
            try
            {
                Manager.SaveConciliationFile(response, Product.ProductName, request.Amount);
            }
            catch (Exception exception)
            {
                ShowError($"No se pudo crear el archivo de conciliación. Error: {exception.Message}");
            }
        }

        private void SaveResponseFile(ResponseInfo response)
        {
            // Used for both the successful response and the cancel response.
            FileUtils.SaveToFile(Controller.TargetFile, Utils.Utils.Serialize(response));
        }

        private static void EnsureIsValid(ResponseInfo response)
        {
            // Any code other than RESPONSE_OK throws, with the response code and message in the
            // exception text.
            if (response.ResponseCode != RPMServiceManager.RESPONSE_OK)
                throw new Exception($"Error [{response?.ResponseCode ?? string.Empty}]: {response.ResponseMessage}");
        }

        /// <summary>
        /// Sets the bar to a fixed 90 percent and reopens the dialog until it returns OK.
        /// </summary>
        private void ChangeClerkCode()
        {
            ProgressBar.Style = ProgressBarStyle.Continuous;
            ProgressBar.Value = 90;
            Update();

            var form = new ChangeClerkCodeForm(Manager);
            while (form.ShowDialog(this) != DialogResult.OK) ;
        }

        private async Task<ResponseInfo> ChangeClerkCodeInternalAsync()
        {
            // Runs the manager's clerk-code change on a thread-pool thread, passing null.
            return await Task.Run(() => Manager.ChangeClerkCode(null));
        }

        private void EnsureInputIsValid()
        {
            // Folio and product id must both be positive, and they are checked again on every
            // submission.
            if (Operation.FolVta <= 0)
                throw new ArgumentException($"Folio Venta inválido '{Operation.FolVta}'.", nameof(Operation.FolVta));

            if (Operation.ProductId <= 0)
                throw new ArgumentException($"Id del Product inválido '{Operation.ProductId}'.", nameof(Operation.ProductId));
        }

        private void Reference3TextBox_TextChanged(object sender, EventArgs e)
        {
        }

        private void Label1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Wired to all six reference boxes: Enter moves focus to the next tab stop and wraps
        /// around at the end.
        /// </summary>
        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                SelectNextControl((Control)sender, true, true, true, true);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The references, the confirmation header, the progress bar and both
        /// buttons start hidden. The error label, progress bar and Retry button share the row at y
        /// 225, and the Y offsets in SetupReference assume these positions.
        /// </summary>
        private void InitializeComponent()
        {
            ProductGroupBox = new GroupBox();
            ErrorLabel = new Label();
            ConfirmationLabel = new Label();
            Reference3ConfirmationTextBox = new TextBox();
            Reference2ConfirmationTextBox = new TextBox();
            Reference1ConfirmationTextBox = new TextBox();
            ProgressBar = new ProgressBar();
            CommissionTextBox = new TextBox();
            CommissionLabel = new Label();
            RetryButton = new Button();
            PosTransactionIdLabel = new Label();
            ProcessButton = new Button();
            Reference3Label = new Label();
            Reference2TextBox = new TextBox();
            Reference1TextBox = new TextBox();
            PosTransactionIdTextBox = new TextBox();
            Reference2Label = new Label();
            Reference3TextBox = new TextBox();
            Reference1Label = new Label();
            AmountTextBox = new TextBox();
            ProductGroupBox.SuspendLayout();
            SuspendLayout();
            ProductGroupBox.Controls.Add(ErrorLabel);
            ProductGroupBox.Controls.Add(ConfirmationLabel);
            ProductGroupBox.Controls.Add(Reference3ConfirmationTextBox);
            ProductGroupBox.Controls.Add(Reference2ConfirmationTextBox);
            ProductGroupBox.Controls.Add(Reference1ConfirmationTextBox);
            ProductGroupBox.Controls.Add(ProgressBar);
            ProductGroupBox.Controls.Add(CommissionTextBox);
            ProductGroupBox.Controls.Add(CommissionLabel);
            ProductGroupBox.Controls.Add(RetryButton);
            ProductGroupBox.Controls.Add(PosTransactionIdLabel);
            ProductGroupBox.Controls.Add(ProcessButton);
            ProductGroupBox.Controls.Add(Reference3Label);
            ProductGroupBox.Controls.Add(Reference2TextBox);
            ProductGroupBox.Controls.Add(Reference1TextBox);
            ProductGroupBox.Controls.Add(PosTransactionIdTextBox);
            ProductGroupBox.Controls.Add(Reference2Label);
            ProductGroupBox.Controls.Add(Reference3TextBox);
            ProductGroupBox.Controls.Add(Reference1Label);
            ProductGroupBox.Controls.Add(AmountTextBox);
            ProductGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ProductGroupBox.Location = new System.Drawing.Point(12, 12);
            ProductGroupBox.Name = "ProductGroupBox";
            ProductGroupBox.Size = new System.Drawing.Size(873, 289);
            ProductGroupBox.TabIndex = 8;
            ProductGroupBox.TabStop = false;
            ProductGroupBox.Text = "Cargando...";
            ErrorLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ErrorLabel.ForeColor = System.Drawing.Color.Red;
            ErrorLabel.Location = new System.Drawing.Point(19, 225);
            ErrorLabel.Name = "ErrorLabel";
            ErrorLabel.Size = new System.Drawing.Size(554, 61);
            ErrorLabel.TabIndex = 18;
            ErrorLabel.Text = "Error: ";
            ErrorLabel.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            ErrorLabel.Visible = false;
            ConfirmationLabel.AutoSize = true;
            ConfirmationLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ConfirmationLabel.Location = new System.Drawing.Point(646, 93);
            ConfirmationLabel.Name = "ConfirmationLabel";
            ConfirmationLabel.Size = new System.Drawing.Size(156, 24);
            ConfirmationLabel.TabIndex = 17;
            ConfirmationLabel.Text = "CONFIRMACIÓN";
            ConfirmationLabel.Visible = false;
            ConfirmationLabel.Click += new System.EventHandler(Label1_Click);
            Reference3ConfirmationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference3ConfirmationTextBox.Location = new System.Drawing.Point(579, 190);
            Reference3ConfirmationTextBox.Name = "Reference3ConfirmationTextBox";
            Reference3ConfirmationTextBox.Size = new System.Drawing.Size(283, 29);
            Reference3ConfirmationTextBox.TabIndex = 10;
            Reference3ConfirmationTextBox.Visible = false;
            Reference3ConfirmationTextBox.KeyUp += OnKeyUp;
            Reference2ConfirmationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference2ConfirmationTextBox.Location = new System.Drawing.Point(579, 155);
            Reference2ConfirmationTextBox.Name = "Reference2ConfirmationTextBox";
            Reference2ConfirmationTextBox.Size = new System.Drawing.Size(283, 29);
            Reference2ConfirmationTextBox.TabIndex = 7;
            Reference2ConfirmationTextBox.Visible = false;
            Reference2ConfirmationTextBox.KeyUp += OnKeyUp;
            Reference1ConfirmationTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference1ConfirmationTextBox.Location = new System.Drawing.Point(579, 120);
            Reference1ConfirmationTextBox.Name = "Reference1ConfirmationTextBox";
            Reference1ConfirmationTextBox.Size = new System.Drawing.Size(283, 29);
            Reference1ConfirmationTextBox.TabIndex = 4;
            Reference1ConfirmationTextBox.Visible = false;
            Reference1ConfirmationTextBox.KeyUp += OnKeyUp;
            ProgressBar.Location = new System.Drawing.Point(19, 225);
            ProgressBar.Name = "ProgressBar";
            ProgressBar.Size = new System.Drawing.Size(554, 52);
            ProgressBar.Style = ProgressBarStyle.Marquee;
            ProgressBar.TabIndex = 13;
            ProgressBar.Visible = false;
            CommissionTextBox.BackColor = System.Drawing.SystemColors.Control;
            CommissionTextBox.BorderStyle = BorderStyle.None;
            CommissionTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            CommissionTextBox.Location = new System.Drawing.Point(19, 86);
            CommissionTextBox.Name = "CommissionTextBox";
            CommissionTextBox.ReadOnly = true;
            CommissionTextBox.Size = new System.Drawing.Size(416, 31);
            CommissionTextBox.TabIndex = 1;
            CommissionTextBox.TabStop = false;
            CommissionTextBox.Text = "...";
            CommissionTextBox.TextAlign = HorizontalAlignment.Right;
            CommissionLabel.AutoSize = true;
            CommissionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            CommissionLabel.Location = new System.Drawing.Point(441, 93);
            CommissionLabel.Name = "CommissionLabel";
            CommissionLabel.Size = new System.Drawing.Size(132, 24);
            CommissionLabel.TabIndex = 0;
            CommissionLabel.Text = "comisión extra";
            RetryButton.BackColor = System.Drawing.Color.Khaki;
            RetryButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            RetryButton.Location = new System.Drawing.Point(290, 225);
            RetryButton.Name = "RetryButton";
            RetryButton.Size = new System.Drawing.Size(283, 52);
            RetryButton.TabIndex = 8;
            RetryButton.Text = "REINTENTAR";
            RetryButton.UseVisualStyleBackColor = false;
            RetryButton.Visible = false;
            RetryButton.Click += new System.EventHandler(RetryButton_Click);
            PosTransactionIdLabel.AutoSize = true;
            PosTransactionIdLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            PosTransactionIdLabel.Location = new System.Drawing.Point(746, 21);
            PosTransactionIdLabel.Name = "PosTransactionIdLabel";
            PosTransactionIdLabel.Size = new System.Drawing.Size(116, 20);
            PosTransactionIdLabel.TabIndex = 11;
            PosTransactionIdLabel.Text = "Folio de Venta:";
            ProcessButton.BackColor = System.Drawing.Color.LightGreen;
            ProcessButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            ProcessButton.Location = new System.Drawing.Point(579, 225);
            ProcessButton.Name = "ProcessButton";
            ProcessButton.Size = new System.Drawing.Size(283, 52);
            ProcessButton.TabIndex = 11;
            ProcessButton.Text = "PROCESAR";
            ProcessButton.UseVisualStyleBackColor = false;
            ProcessButton.Visible = false;
            ProcessButton.Click += new System.EventHandler(ProcessButton_Click);
            Reference3Label.AutoSize = true;
            Reference3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference3Label.Location = new System.Drawing.Point(15, 193);
            Reference3Label.Name = "Reference3Label";
            Reference3Label.Size = new System.Drawing.Size(116, 24);
            Reference3Label.TabIndex = 8;
            Reference3Label.Text = "Referencia 3";
            Reference3Label.Visible = false;
            Reference2TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference2TextBox.Location = new System.Drawing.Point(290, 155);
            Reference2TextBox.Name = "Reference2TextBox";
            Reference2TextBox.Size = new System.Drawing.Size(283, 29);
            Reference2TextBox.TabIndex = 6;
            Reference2TextBox.Visible = false;
            Reference2TextBox.KeyUp += OnKeyUp;
            Reference1TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference1TextBox.Location = new System.Drawing.Point(290, 120);
            Reference1TextBox.Name = "Reference1TextBox";
            Reference1TextBox.Size = new System.Drawing.Size(283, 29);
            Reference1TextBox.TabIndex = 3;
            Reference1TextBox.Visible = false;
            Reference1TextBox.KeyUp += OnKeyUp;
            PosTransactionIdTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            PosTransactionIdTextBox.Location = new System.Drawing.Point(750, 44);
            PosTransactionIdTextBox.Name = "PosTransactionIdTextBox";
            PosTransactionIdTextBox.ReadOnly = true;
            PosTransactionIdTextBox.Size = new System.Drawing.Size(112, 26);
            PosTransactionIdTextBox.TabIndex = 12;
            PosTransactionIdTextBox.TextAlign = HorizontalAlignment.Right;
            Reference2Label.AutoEllipsis = true;
            Reference2Label.AutoSize = true;
            Reference2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference2Label.Location = new System.Drawing.Point(15, 158);
            Reference2Label.Name = "Reference2Label";
            Reference2Label.Size = new System.Drawing.Size(116, 24);
            Reference2Label.TabIndex = 5;
            Reference2Label.Text = "Referencia 2";
            Reference2Label.Visible = false;
            Reference3TextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference3TextBox.Location = new System.Drawing.Point(290, 190);
            Reference3TextBox.Name = "Reference3TextBox";
            Reference3TextBox.Size = new System.Drawing.Size(283, 29);
            Reference3TextBox.TabIndex = 9;
            Reference3TextBox.Visible = false;
            Reference3TextBox.TextChanged += new System.EventHandler(Reference3TextBox_TextChanged);
            Reference3TextBox.KeyUp += OnKeyUp;
            Reference1Label.AutoSize = true;
            Reference1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Reference1Label.Location = new System.Drawing.Point(15, 123);
            Reference1Label.Name = "Reference1Label";
            Reference1Label.Size = new System.Drawing.Size(116, 24);
            Reference1Label.TabIndex = 2;
            Reference1Label.Text = "Referencia 1";
            Reference1Label.Visible = false;
            AmountTextBox.BorderStyle = BorderStyle.None;
            AmountTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 36f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            AmountTextBox.Location = new System.Drawing.Point(19, 22);
            AmountTextBox.Name = "AmountTextBox";
            AmountTextBox.ReadOnly = true;
            AmountTextBox.Size = new System.Drawing.Size(554, 55);
            AmountTextBox.TabIndex = 10;
            AmountTextBox.TabStop = false;
            AmountTextBox.Text = "...";
            AmountTextBox.TextAlign = HorizontalAlignment.Right;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(895, 309);
            Controls.Add(ProductGroupBox);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "PaymentProcessForm";
            StartPosition = FormStartPosition.Manual;
            Text = "mrRPM";
            Activated += new System.EventHandler(PaymentProcessForm_Activated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(PaymentProcessForm_FormClosing);
            Load += new System.EventHandler(MainForm_Load);
            Shown += new System.EventHandler(PaymentProcessForm_Shown);
            ProductGroupBox.ResumeLayout(false);
            ProductGroupBox.PerformLayout();
            ResumeLayout(false);
        }
    }
}
