/*
 * A barcode printer picker that also prints label data to the picked printer. When the control
 * loads, the printer combo is filled in one of two ways: with XML printer profiles from the
 * BarcodeType folder, or with the printers installed on the machine (after starting the print
 * spooler if needed). BarcodePrint reloads the selected profile on every call and then picks one
 * output path. The paths are: a profile device driver, a text template file, a ZPL layout built
 * from database rows, a thermal-printer slip, a Zebra string, or a fixed fallback ZPL layout.
 * ZplBarcodePrint stores the template name and flag that steer that choice before printing, and
 * those values stay set for later calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Retail.Component.Base;
using Retail.Object;
using Retail.Object.ValueObject.ITEM;
using Retail.Util;
using Retail.BarcodePrinter.Device;
using Retail.DataLayer;
using Retail.BusinessLayer;
using System.ServiceProcess;
using System.Drawing;
using Retail.Device;
using Retail.Object.ValueObject;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace Retail.BarcodePrinter
{
    [ToolboxItem(true)]
    public class ucSelectBarcodePrinter : UUserControl
    {
        #region > Field <

        /// <summary>
        /// Profile read from the selected XML file; reset to null at the start of each BarcodePrint
        /// and only set again by LoadXmlFile in profile mode.
        /// </summary>
        BarcodePrinter m_BarcodePrinter = null;
        /// <summary>
        /// Driver object built from the loaded profile; it is opened, sent the data and closed
        /// within a single BarcodePrint call.
        /// </summary>
        BarcodePrinterAbstract m_BarcodePrinterAbstract = null;
        /// <summary>
        /// Separator placed between barcode and batch number; read once at load from Field1 of the
        /// A0218 setting, trimmed, and null when that field is null.
        /// </summary>
        private string batchSpecialChar { get; set; }
        #endregion

        #region > Constructor <

        /// <summary>
        /// 생성자
        /// </summary>
        public ucSelectBarcodePrinter()
        {
            try
            {
                InitializeComponent();
                // Set after InitializeComponent so a hosting form can still override it before
                // OnLoad, which is when FillXmlFilesInCombo reads it to pick the combo contents.
                IsDefaultPath = true;
            }
            catch { throw; }
        }

        #endregion

        #region > Property <


        /// <summary>
        /// [JalvaNiaProperty] 왼쪽 레이블 폭을 조정한다.
        /// </summary>			
        [Category("JalvaNiaProperty")]
        [Description("왼쪽 레이블 너비")]
        public float LeftLabelWidth
        {
            get
            {
                // Column 0 is designed as an absolute 120-pixel column, so this width is in
                // pixels.
                return uLayoutTable1.ColumnStyles[0].Width;
            }

            set
            {
                uLayoutTable1.ColumnStyles[0].Width = value;
            }
        }


        /// <summary>
        /// [JalvaNiaProperty] 셀렉트 폭을 조정한다.
        /// </summary>			
        [Category("JalvaNiaProperty")]
        public float cboWidth
        {
            get
            {
                // Column 1 is designed with SizeType.Percent, so this value is a percentage share
                // of the remaining width, not pixels.
                return uLayoutTable1.ColumnStyles[1].Width;
            }

            set
            {
                uLayoutTable1.ColumnStyles[1].Width = value;
            }
        }

        /// <summary>
        /// [JalvaNiaProperty] Default Path 사용유무를 지정한다.
        /// </summary>			
        [Category("JalvaNiaProperty")]
        [Description("Default Path 사용유무")]
        public bool IsDefaultPath { get; set; }

        /// <summary>
        /// Set only by ZplBarcodePrint; when true and the template name is not 7622, BarcodePrint
        /// takes the template path.
        /// </summary>
        private bool isOtherPrint { get; set; }

        /// <summary>
        /// Template name or path from ZplBarcodePrint; compared with 7622 and used to find the file
        /// or database template.
        /// </summary>
        private string fileName { get; set; }

        #endregion

        #region > Control_Init <

        /// <summary>
        /// Control_Init
        /// </summary>
        private void Control_Init()
        {
            try
            {
                // Runs before the combo is filled; the settings lookup below must also finish
                // first so later prints have the separator.
                Create_Events();
                batchSpecialChar = VarObject.g_BasInfo.GetBASD("A0218").Field1?.Trim();
                //
                // Xml 파일을 읽어서 ComboBox에 채웁니다.
                FillXmlFilesInCombo();
            }
            catch { throw; }
        }

        #endregion

        #region > Control_Reset <

        void Create_Events()
        {

        }

        #endregion
        #region > 저장된 Xml File을 읽어서 콤보박스 채우기 FillXmlFilesInCombo <

        /// <summary>
        /// 저장된 Xml File을 읽어서 콤보박스 채우기
        /// </summary>   
        private void FillXmlFilesInCombo()
        {
            try
            {
                // Profile mode: each combo item pairs a display name with the profile file's full
                // path, and LoadXmlFile later reads that path back.
                if (!IsDefaultPath)
                {
                    DirectoryInfo directory = new DirectoryInfo(
                                                           Path.Combine(Application.StartupPath
                                                       , "BarcodeType"
                                                       )
                                                    );


                    // A missing folder leaves the combo empty, so LoadXmlFile later shows its
                    // no-selection message.
                    if (!directory.Exists) return;

                    FileInfo[] files = directory.GetFiles("*.xml");

                    foreach (var item in files)
                    {
                        // Strips the extension for display, so MyPrinter.xml shows as MyPrinter;
                        // Replace removes every occurrence of the extension text, not only the
                        // last one.
                        this.cboBarcodePrinter.AddItem(item.Name.Replace(item.Extension, ""),
                                                item.FullName);
                    }


                }
                else
                {
                    // Print Spooler 서비스 구동 유무 확인 
                    ServiceController Spooler = new ServiceController("Spooler");

                    // Printer enumeration depends on the spooler, so it is started here if
                    // stopped; WaitForStatus throws if it is not running within 30 seconds.
                    if (Spooler.Status != ServiceControllerStatus.Running)
                    {
                        Spooler.Start();
                        Spooler.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }

                    // Printer 목록을 가져온다
                    PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;

                    foreach (string printer in printers)
                    {
                        cboBarcodePrinter.AddItem(printer);
                    }

                    // Zebra is the only brand added, and BarcodePrint's Zebra branch compares
                    // against this exact text.
                    cboBrand.AddItem("Zebra");


                    // The second argument is the value passed to GetZebraPrint as the label size
                    // code, 1 or 2, read back from cboDimension.EditValue.
                    cboDimension.AddItem("5.90cm × 3.81cm", 1);
                    cboDimension.AddItem("4.00cm × 3.10cm", 2);

                }
            }
            catch { throw; }
        }

        /// <summary>
        /// Stores check and file in isOtherPrint and fileName before printing; both remain set for
        /// any later direct BarcodePrint call.
        /// </summary>
        public void ZplBarcodePrint(List<BarcodePrinterData> datalist, string file, bool check)
        {
            isOtherPrint = check;
            fileName = file;
            BarcodePrint(datalist);
        }
        /// <summary>
        /// 바코드 프린터로 바코드를 출력한다.
        /// </summary>
        /// <param name="datalist"> 출력하려는 바코드 상품정보</param>
        public void BarcodePrint(List<BarcodePrinterData> datalist)
        {
            try
            {
                // An empty list returns at once, before any profile is loaded or message shown.
                if (datalist.Count < 1) return;


                // Cleared first so a profile from an earlier call is not reused when the selection
                // is now empty or the mode has changed.
                m_BarcodePrinter = null;

                // In default-path mode this leaves m_BarcodePrinter null, so the flow falls to the
                // template, 7622, Zebra or fallback branches.
                LoadXmlFile();

                // In profile mode, nothing can be printed without a loaded profile, and in either
                // mode nothing is printed when no printer is selected.
                if (m_BarcodePrinter == null && (!this.IsDefaultPath || this.cboBarcodePrinter.SelectedItem == null))
                {
                    return;
                }

                // 디바이스가 등록되어 있으면..
                if (m_BarcodePrinter != null)
                {
                    // Only EZDriver and TSCDriver profiles print; a loaded profile with any other
                    // device name ends the call without output, because the remaining branches are
                    // else-ifs of this one.
                    if (m_BarcodePrinter.DeviceName == BarcodePrinter.E_DeviceName.EZDriver   //"EZDriver"
                       || m_BarcodePrinter.DeviceName == BarcodePrinter.E_DeviceName.TSCDriver  //"TSCDriver"
                       )
                    {
                        m_BarcodePrinterAbstract = BarcodePrinterAbstract.MakeInstanceByDevice(m_BarcodePrinter);

                        // A null driver from the factory ends the call quietly.
                        if (m_BarcodePrinterAbstract == null) return;

                        m_BarcodePrinterAbstract.Open();

                        // If Open left State false, the call returns without sending and without
                        // calling Close.
                        if (!m_BarcodePrinterAbstract.State) return;

                        m_BarcodePrinterAbstract.Send(datalist);

                        m_BarcodePrinterAbstract.Close();
                    }
                }
                else if (isOtherPrint && !fileName.Equals("7622"))
                {
                    if (isOtherPrint)
                    {
                        // Directory.GetFiles returns full paths, so the Contains check only
                        // matches when fileName is a full path equal to one of these entries;
                        // otherwise the database template is used.
                        string[] templateFiles = Directory.GetFiles(Application.StartupPath + "\\Templates\\Barcode");

                        if (templateFiles.Contains(fileName))
                        {
                            #region File Template
                            string templatePath = templateFiles.First(m => m.Contains(fileName));

                            StringBuilder template = new StringBuilder();
                            // Reading lines and re-appending them writes every line ending as
                            // Environment.NewLine in the template text.
                            foreach (string line in File.ReadAllLines(templatePath))
                            {
                                template.AppendLine(line);
                            }

                            StringBuilder output = new StringBuilder();
                            foreach (BarcodePrinterData pd in datalist)
                            {
                                // Each item starts from a fresh copy of the template, so
                                // placeholders replaced for one item are still present for the
                                // next.
                                StringBuilder label = new StringBuilder(template.Length);
                                label.Append(template);
                                label.Replace("{storeName}", pd.StoreName);
                                label.Replace("{productName}", pd.ItemName);
                                label.Replace("{productId}", pd.Barcode);
                                label.Replace("{amount}", pd.OutPrice);

                                // The label is appended PrintCount times; a count of 3 gives three
                                // copies in one stream, and 0 adds none for that item.
                                for (int i = 0; i < ConvertUtil.Instance.ToInt32(pd.PrintCount); i++)
                                {
                                    output.AppendLine(label.ToString());
                                }
                            }

                            // The whole batch goes to the selected printer as one raw UTF-8 byte
                            // stream.
                            RawPrint.IPrinter printer = new RawPrint.Printer();
                            MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(output.ToString()));
                            printer.PrintRawStream(cboBarcodePrinter.SelectedItem.ToString(), stream, null, false);
                            stream.Dispose();
                            output.Clear();
                            #endregion
                        }
                        else
                        {
                            #region Database Template
                            // Table 0 holds template headers (TemplateName, Id, LabelPrintDensity)
                            // and table 1 holds per-field layout rows keyed by TemplateId.
                            DataSet templateData = new DLBarcodeSlips().FillData();

                            // Finds the header row whose TemplateName equals fileName exactly and
                            // takes its Id.
                            int templateId = ConvertUtil.Instance.ToInt32(templateData.Tables[0].Rows.Cast<DataRow>()
                                                    .FirstOrDefault(m => m["TemplateName"].ToString().Equals(fileName))["Id"].ToString());

                            // Keeps only the field rows of that template, comparing ids as text
                            // without regard to case.
                            DataTable selectedTemplate = templateData.Tables[1].Rows.Cast<DataRow>()
                                                    .Where(m => m["TemplateId"].ToString().Equals(templateId.ToString(), StringComparison.InvariantCultureIgnoreCase))
                                                    .CopyToDataTable();

                            // The BatchDetails row's Enabled flag decides below whether the batch
                            // number is added to the barcode.
                            DataRow batchRow = selectedTemplate.Rows.Cast<DataRow>()
                                                    .FirstOrDefault(m => m["DataFor"].ToString().Equals("BatchDetails", StringComparison.InvariantCultureIgnoreCase));

                            StringBuilder templateBuilder = new StringBuilder();

                            // Density text such as "203 dpi" loses the " dpi" suffix and becomes
                            // 203, the printer resolution that ScaleSize scales to.
                            int dpi = ConvertUtil.Instance.ToInt32(templateData.Tables[0].Rows.Cast<DataRow>()
                                                    .First(m => m["Id"].ToString().Equals(templateId.ToString()))["LabelPrintDensity"].ToString().Replace(" dpi", ""));

                            // Must stay after dpi is assigned, because the local functions read
                            // dpi and C# requires it to be definitely assigned before they are
                            // called.
                            templateBuilder.Append(BuildTemplate());

                            // Field6 of the default currency setting is put before the price,
                            // giving for example "$ 12.50" when that field holds a dollar sign.
                            string currencySymbol = VarObject.g_BasInfo.GetBASD(LoginSystem.Instance.DefaultCurrencyBAS).Field6;

                            StringBuilder output = new StringBuilder();
                            foreach (BarcodePrinterData pd in datalist)
                            {
                                StringBuilder label = new StringBuilder(templateBuilder.Length);
                                label.Append(templateBuilder);
                                // These $Name$ tokens are the ones AppendField and the barcode
                                // line wrote into the ZPL; renaming one side without the other
                                // leaves the token printed literally.
                                label.Replace("$StoreName$", pd.StoreName);
                                label.Replace("$ItemDesc1$", pd.ItemName);
                                label.Replace("$ItemDesc2$", pd.DESC1);
                                label.Replace("$ItemPrice$", currencySymbol + " " + pd.OutPrice);

                                // The batch suffix is added only when BatchDetails is enabled and
                                // the batch number converts to a value above zero; barcode 12345,
                                // separator # and batch 7 give 12345#7.
                                if (ConvertUtil.Instance.ToBoolean(batchRow["Enabled"]) && ConvertUtil.Instance.ToInt32(pd.BatchNo) > 0)
                                {
                                    label.Replace("$ItemBarcode$", pd.Barcode + batchSpecialChar + pd.BatchNo);
                                }
                                else
                                {
                                    label.Replace("$ItemBarcode$", pd.Barcode);
                                }

                                label.Replace("$ItemCode$", pd.Item_CODE);
                                label.Replace("$StorePhone$", LoginStore.Instance.Phone);
                                label.Replace("$BatchExpiryDate$", pd.BatchExpiryDate);

                                for (int i = 0; i < ConvertUtil.Instance.ToInt32(pd.PrintCount); i++)
                                {
                                    output.AppendLine(label.ToString());
                                }
                            }

                            RawPrint.IPrinter printer = new RawPrint.Printer();
                            // Unlike the file-template path, this stream is disposed by using even
                            // if printing throws.
                            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(output.ToString())))
                            {
                                printer.PrintRawStream(cboBarcodePrinter.SelectedItem.ToString(), stream, null, false);
                            }
                            output.Clear();

                            // 템플릿 크기를 프린터 해상도에 맞게 변환한다.
                            int ScaleSize(string size)
                            {
                                // Converts a template size from 96-per-inch design units to
                                // whole printer dots. For example, a size of 20 on a 203 dpi
                                // printer gives 20 * 203 / 96 ≈ 42.3, truncated to 42.
                                return ConvertUtil.Instance.ToInt32(ConvertUtil.Instance.ToDouble(size) * dpi / 96d);
                            }

                            // Writes one text field. When appendFont is true, it first writes a
                            // ^A@ scalable font line with the scaled size as both height and
                            // width. It then writes a ^CF default-font line, a ^FO origin and a
                            // $colName$ placeholder that the per-item Replace fills. At 200 dpi,
                            // FontSize 12 becomes 25 dots and Xposition 48 becomes 100.
                            void AppendField(StringBuilder sb, DataRow row, string colName, bool appendFont)
                            {
                                if (appendFont)
                                {
                                    sb.AppendLine(string.Format("^A@N,{0},{1},TT0003M_.FNT",
                                                                ScaleSize(row["FontSize"]?.ToString()),
                                                                ScaleSize(row["FontSize"]?.ToString())));
                                }

                                sb.AppendLine(string.Format("^CFA,{0}^FO{1},{2}^FD${3}$^FS",
                                                            ScaleSize(row["FontSize"]?.ToString()),
                                                            ConvertUtil.Instance.ToInt32(ScaleSize(row["Xposition"]?.ToString())),
                                                            ConvertUtil.Instance.ToInt32(ScaleSize(row["Yposition"]?.ToString())),
                                                            colName));
                            }

                            // Builds one ZPL label shared by all items. It opens with ^XA, selects
                            // UTF-8 encoding with ^CI28 and sets ^PA, then adds each enabled field
                            // in a fixed order and closes with ^XZ. Each of the eight field rows
                            // is looked up by its DataFor name, ignoring case.
                            string BuildTemplate()
                            {
                                DataRow storeNameRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("StoreName", StringComparison.InvariantCultureIgnoreCase));
                                DataRow storePhoneRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("StorePhone", StringComparison.InvariantCultureIgnoreCase));
                                DataRow itemDesc1Row = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("ItemDesc1", StringComparison.InvariantCultureIgnoreCase));
                                DataRow itemDesc2Row = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("ItemDesc2", StringComparison.InvariantCultureIgnoreCase));
                                DataRow itemPriceRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("ItemPrice", StringComparison.InvariantCultureIgnoreCase));
                                DataRow itemCodeRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("ItemCode", StringComparison.InvariantCultureIgnoreCase));
                                DataRow itemBarcodeRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("ItemBarcode", StringComparison.InvariantCultureIgnoreCase));
                                DataRow batchExpiryDateRow = selectedTemplate.Rows.Cast<DataRow>()
                                                        .FirstOrDefault(m => m["DataFor"].ToString().Equals("BatchExpiryDate", StringComparison.InvariantCultureIgnoreCase));

                                StringBuilder sb = new StringBuilder();
                                // The header lines go before any field, and ^XZ closes the label
                                // after the last one.
                                sb.AppendLine("^XA");
                                sb.AppendLine("^CI28");
                                sb.AppendLine("^PA0,1,1,1");

                                if (ConvertUtil.Instance.ToBoolean(storeNameRow["Enabled"]))
                                {
                                    AppendField(sb, storeNameRow, "StoreName", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(storePhoneRow["Enabled"]))
                                {
                                    AppendField(sb, storePhoneRow, "StorePhone", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(itemDesc1Row["Enabled"]))
                                {
                                    AppendField(sb, itemDesc1Row, "ItemDesc1", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(itemDesc2Row["Enabled"]))
                                {
                                    AppendField(sb, itemDesc2Row, "ItemDesc2", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(itemPriceRow["Enabled"]))
                                {
                                    AppendField(sb, itemPriceRow, "ItemPrice", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(itemCodeRow["Enabled"]))
                                {
                                    AppendField(sb, itemCodeRow, "ItemCode", true);
                                }
                                if (ConvertUtil.Instance.ToBoolean(itemBarcodeRow["Enabled"]))
                                {
                                    // The barcode is Code 128 (^BC) with module width 2 from ^BY;
                                    // its Height column is scaled to dots like the positions, and
                                    // $ItemBarcode$ is later filled with the barcode plus any
                                    // batch suffix.
                                    sb.AppendLine(string.Format("^FO{0},{1}^BY2,2,0^BCN,{2},Y,N,Y,A^FD$ItemBarcode$^FS",
                                                                ConvertUtil.Instance.ToInt32(ScaleSize(itemBarcodeRow["Xposition"]?.ToString())),
                                                                ConvertUtil.Instance.ToInt32(ScaleSize(itemBarcodeRow["Yposition"]?.ToString())),
                                                                ConvertUtil.Instance.ToInt32(ScaleSize(itemBarcodeRow["Height"]?.ToString()))));
                                }
                                if (ConvertUtil.Instance.ToBoolean(batchExpiryDateRow["Enabled"]))
                                {
                                    AppendField(sb, batchExpiryDateRow, "BatchExpiryDate", true);
                                }

                                sb.AppendLine("^XZ");
                                return sb.ToString();
                            }
                            #endregion
                        }
                    }
                }
                else if (fileName.Equals("7622"))
                {
                    #region 7622
                    // Thermal path for template name 7622, opened on the selected printer name
                    // over USB with zero numeric port settings.
                    GenericThermalPrinter thermalPrinter = new GenericThermalPrinter
                           (
                           "USB",
                           0,
                           0,
                           StopBits.None,
                           Parity.None,
                           cboBarcodePrinter.SelectedItem.ToString()
                           );
                    thermalPrinter.Open();
                    foreach (BarcodePrinterData pd in datalist)
                    {
                        // The barcode change below is applied to the object returned by
                        // CopyObject, and that object is what the slip prints.
                        BarcodePrinterData slipItem = (BarcodePrinterData)ObjectUtil.Instance.CopyObject(pd);
                        // Here any nonblank batch number gets the suffix, as long as the separator
                        // is also nonblank; no numeric or enabled-flag check is made as in the
                        // database path.
                        if (!string.IsNullOrWhiteSpace(slipItem.BatchNo) && !string.IsNullOrWhiteSpace(batchSpecialChar))
                        {
                            slipItem.Barcode = slipItem.Barcode + batchSpecialChar + slipItem.BatchNo;
                        }
                        BLReceiptFormatData _blPrintReceiptFormatData =
            new BLReceiptFormatData(new BLReceiptFormatDataDocumentPrint(thermalPrinter, true))
            { ValueItemsBarcodeSlip = slipItem };

                        // Builds and prints the "BS" slip for this item, passing PrintCount as the
                        // copy count.
                        _blPrintReceiptFormatData.MakeReceiptWithData("BS", ConvertUtil.Instance.ToInt32(pd.PrintCount));
                    }
                    #endregion
                }
                else if (cboBrand.SelectedItem.ToString().Equals("Zebra"))
                {
                    #region Zebra
                    foreach (BarcodePrinterData pd in datalist)
                    {
                        // One string is sent per copy, each built from the name, barcode, price
                        // rounded with the store's decimal places and rounding type, the default
                        // currency and the chosen dimension code.
                        for (int i = 0; i < ConvertUtil.Instance.ToInt32(pd.PrintCount); i++)
                        {
                            //ZPL String를 가져온다.
                            RawPrinterHelper.SendStringToPrinter(
                                                             cboBarcodePrinter.SelectedItem.ToString()
                                                             , BarcodeUtil
                                                                .Instance
                                                                .GetZebraPrint(pd.ItemName
                                                                             , pd.Barcode
                                                                             , ConvertUtil.Instance.RoundAmountDecimal(
                                ConvertUtil.Instance.ToDecimal(pd.OutPrice)
                                                                             , LoginSystem.Instance.AmountPointCount, LoginSystem.Instance.RountType1).ToString()
                                                                             , VarObject.g_StoreInfo.GetDefaultCurrency()
                                                                             , ConvertUtil.Instance.ToInt32(cboDimension.EditValue))
                                                             , null);
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Other Print
                    // The message is shown and printing still continues below with a fixed layout.
                    UMessageBox.Shows(LoginLanguage.Instance.GetValue("7390"), LoginLanguage.Instance.GetValue("6173")
                                , System.Windows.Forms.MessageBoxButtons.OK
                                  , System.Windows.Forms.MessageBoxIcon.Exclamation, false);

                    // Each item prints exactly one label in this branch; PrintCount is not read.
                    foreach (BarcodePrinterData pd in datalist)
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("^XA");
                        // Fixed ZPL: a 600-dot centered field block with reverse printing (^LRY),
                        // item name at 110,30 and a Code 128 barcode 120 dots high at 230,60.
                        sb.AppendLine("^FB600,1,0,C");
                        sb.AppendLine("^LRY");
                        sb.AppendLine("^FO110,30^AC^FD");
                        sb.AppendLine(pd.ItemName);
                        sb.AppendLine("^FS");
                        sb.AppendLine("^BY2,2,120");
                        sb.AppendLine("^FO230,60^BC^FD");
                        sb.AppendLine(pd.Barcode);
                        sb.AppendLine("^FS");
                        sb.AppendLine("^XZ");
                        RawPrinterHelper.SendStringToPrinter(cboBarcodePrinter.SelectedItem.ToString(), sb.ToString(), null);

                    }
                    #endregion
                }

            }
            catch { throw; }
        }

        /// <summary>
        /// Fills m_BarcodePrinter from the selected profile file in profile mode; in default-path
        /// mode it only checks that something is selected.
        /// </summary>
        void LoadXmlFile()
        {
            try
            {
                string _strDeviceBarcodePrinter = ConvertUtil.Instance.ToString(this.cboBarcodePrinter.EditValue);

                // An empty selection shows a message and returns with m_BarcodePrinter still null;
                // BarcodePrint then stops in profile mode or when no printer item is selected.
                if (_strDeviceBarcodePrinter.Equals(""))
                {
                    UMessageBox.Shows(LoginLanguage.Instance.GetValue("6215"), LoginLanguage.Instance.GetValue("6173")
                        , System.Windows.Forms.MessageBoxButtons.OK
                      , System.Windows.Forms.MessageBoxIcon.Exclamation, false);

                    return;
                }
                if (!this.IsDefaultPath)
                {
                    // EditValue is the profile's full path here; the file's whole text is given to
                    // ConvertXmlString with the BarcodePrinter type, and the result is cast.
                    using (StreamReader rdr = new StreamReader(_strDeviceBarcodePrinter))
                    {
                        m_BarcodePrinter = (BarcodePrinter)ObjectUtil.Instance
                                                                .ConvertXmlString(typeof(BarcodePrinter),
                                                                rdr.ReadToEnd());
                    }
                }


            }
            catch { throw; }
        }

        #endregion

        #region > 초기화 버튼 체크
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // In the designer this skips Control_Init, which reads global settings, may start
                // the spooler and lists printers.
                if (this.DesignMode) return;

                Control_Init();
            }
            catch (Exception f)
            {
                // Load errors are shown to the user here instead of being rethrown to the host
                // form.
                UMessageBox.NotifyErrorStatus(f);
            }
        }
        #endregion

        #region > Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Retail.Component.Base.ULabel lblBrand;
        private Retail.Component.Base.ULabel lblDimension;
        /// <summary>
        /// cboDimension and cboBrand are public and hidden by default, yet the Zebra branch reads
        /// both, so they must still hold a selection when that path runs.
        /// </summary>
        public Retail.Component.Base.UComboBox cboDimension;
        /// <summary>
        /// Holds either profile file paths or installed printer names depending on IsDefaultPath;
        /// every print path reads the selection from here.
        /// </summary>
        public Retail.Component.Base.UComboBox cboBarcodePrinter;
        public Retail.Component.Base.UComboBox cboBrand;
        private Retail.Component.Base.ULayoutTable uLayoutTable1;
        private Retail.Component.Base.ULabel lblName;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's components container is disposed here; the driver and profile
            // fields are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ucSelectBarcodePrinter));
            this.lblBrand = new Retail.Component.Base.ULabel();
            this.lblDimension = new Retail.Component.Base.ULabel();
            this.cboDimension = new Retail.Component.Base.UComboBox();
            this.cboBarcodePrinter = new Retail.Component.Base.UComboBox();
            this.cboBrand = new Retail.Component.Base.UComboBox();
            this.uLayoutTable1 = new Retail.Component.Base.ULayoutTable();
            this.lblName = new Retail.Component.Base.ULabel();
            ((System.ComponentModel.ISupportInitialize)(this.cboDimension.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBarcodePrinter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBrand.Properties)).BeginInit();
            this.uLayoutTable1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblBrand
            // 
            this.lblBrand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBrand.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblBrand.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblBrand.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblBrand.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblBrand.CurrentColor = System.Drawing.Color.Empty;
            this.lblBrand.IsInitiate = false;
            this.lblBrand.LanguageCode = "7394";
            this.lblBrand.Location = new System.Drawing.Point(253, 10);
            this.lblBrand.Name = "lblBrand";
            this.lblBrand.NoUseUserDefineChange = false;
            this.lblBrand.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.lblBrand.setSize = new System.Drawing.Size(114, 14);
            this.lblBrand.Size = new System.Drawing.Size(114, 14);
            this.lblBrand.TabIndex = 3;
            this.lblBrand.TagExtend = null;
            this.lblBrand.TagInfomation1 = null;
            this.lblBrand.TagInfomation2 = null;
            this.lblBrand.Text = "Printer Brand";
            this.lblBrand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblBrand.UserDefineChangeable = false;
            this.lblBrand.Visible = false;
            // 
            // lblDimension
            // 
            this.lblDimension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDimension.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblDimension.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblDimension.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblDimension.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDimension.CurrentColor = System.Drawing.Color.Empty;
            this.lblDimension.IsInitiate = false;
            this.lblDimension.LanguageCode = "7395";
            this.lblDimension.Location = new System.Drawing.Point(504, 10);
            this.lblDimension.Name = "lblDimension";
            this.lblDimension.NoUseUserDefineChange = false;
            this.lblDimension.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.lblDimension.setSize = new System.Drawing.Size(114, 14);
            this.lblDimension.Size = new System.Drawing.Size(114, 14);
            this.lblDimension.TabIndex = 6;
            this.lblDimension.TagExtend = null;
            this.lblDimension.TagInfomation1 = null;
            this.lblDimension.TagInfomation2 = null;
            this.lblDimension.Text = "Label Dimensions";
            this.lblDimension.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblDimension.UserDefineChangeable = false;
            this.lblDimension.Visible = false;
            // 
            // cboDimension
            // 
            this.cboDimension.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboDimension.EnterMoveNextControl = true;
            this.cboDimension.EnterNextFocus = true;
            this.cboDimension.FocusColor = System.Drawing.Color.Empty;
            this.cboDimension.FontSize = 8.25F;
            this.cboDimension.IsInitiate = true;
            this.cboDimension.IsNoUseFocusBorder = false;
            this.cboDimension.IsPOSStyle = false;
            this.cboDimension.LanguageCode = null;
            this.cboDimension.Location = new System.Drawing.Point(621, 7);
            this.cboDimension.Margin = new System.Windows.Forms.Padding(0);
            this.cboDimension.Name = "cboDimension";
            this.cboDimension.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.cboDimension.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.cboDimension.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboDimension.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboDimension.Size = new System.Drawing.Size(132, 20);
            this.cboDimension.TabIndex = 5;
            this.cboDimension.TagExtend = null;
            this.cboDimension.TagInfomation1 = null;
            this.cboDimension.TagInfomation2 = null;
            this.cboDimension.Visible = false;
            // 
            // cboBarcodePrinter
            // 
            this.cboBarcodePrinter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cboBarcodePrinter.EnterMoveNextControl = true;
            this.cboBarcodePrinter.EnterNextFocus = true;
            this.cboBarcodePrinter.FocusColor = System.Drawing.Color.Empty;
            this.cboBarcodePrinter.FontSize = 8.25F;
            this.cboBarcodePrinter.IsInitiate = true;
            this.cboBarcodePrinter.IsNoUseFocusBorder = false;
            this.cboBarcodePrinter.IsPOSStyle = false;
            this.cboBarcodePrinter.LanguageCode = null;
            this.cboBarcodePrinter.Location = new System.Drawing.Point(120, 0);
            this.cboBarcodePrinter.Margin = new System.Windows.Forms.Padding(0);
            this.cboBarcodePrinter.Name = "cboBarcodePrinter";
            this.cboBarcodePrinter.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.cboBarcodePrinter.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.cboBarcodePrinter.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboBarcodePrinter.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboBarcodePrinter.Size = new System.Drawing.Size(130, 20);
            this.cboBarcodePrinter.TabIndex = 2;
            this.cboBarcodePrinter.TagExtend = null;
            this.cboBarcodePrinter.TagInfomation1 = null;
            this.cboBarcodePrinter.TagInfomation2 = null;
            // 
            // cboBrand
            // 
            this.cboBrand.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.cboBrand.EnterMoveNextControl = true;
            this.cboBrand.EnterNextFocus = true;
            this.cboBrand.FocusColor = System.Drawing.Color.Empty;
            this.cboBrand.FontSize = 8.25F;
            this.cboBrand.IsInitiate = true;
            this.cboBrand.IsNoUseFocusBorder = false;
            this.cboBrand.IsPOSStyle = false;
            this.cboBrand.LanguageCode = null;
            this.cboBrand.Location = new System.Drawing.Point(370, 7);
            this.cboBrand.Margin = new System.Windows.Forms.Padding(0);
            this.cboBrand.Name = "cboBrand";
            this.cboBrand.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.cboBrand.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.cboBrand.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.cboBrand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboBrand.Size = new System.Drawing.Size(131, 20);
            this.cboBrand.TabIndex = 4;
            this.cboBrand.TagExtend = null;
            this.cboBrand.TagInfomation1 = null;
            this.cboBrand.TagInfomation2 = null;
            this.cboBrand.Visible = false;
            // 
            // uLayoutTable1
            // 
            this.uLayoutTable1.BackColor = System.Drawing.Color.Transparent;
            this.uLayoutTable1.CausesValidation = false;
            this.uLayoutTable1.ColumnCount = 6;
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.uLayoutTable1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.uLayoutTable1.Controls.Add(this.cboBrand, 3, 0);
            this.uLayoutTable1.Controls.Add(this.cboBarcodePrinter, 1, 0);
            this.uLayoutTable1.Controls.Add(this.cboDimension, 5, 0);
            this.uLayoutTable1.Controls.Add(this.lblDimension, 4, 0);
            this.uLayoutTable1.Controls.Add(this.lblBrand, 2, 0);
            this.uLayoutTable1.Controls.Add(this.lblName, 0, 0);
            this.uLayoutTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uLayoutTable1.IsDock = true;
            this.uLayoutTable1.IsInitiate = true;
            this.uLayoutTable1.Location = new System.Drawing.Point(0, 0);
            this.uLayoutTable1.Margin = new System.Windows.Forms.Padding(0);
            this.uLayoutTable1.Name = "uLayoutTable1";
            this.uLayoutTable1.RowCount = 1;
            this.uLayoutTable1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.uLayoutTable1.Size = new System.Drawing.Size(753, 35);
            this.uLayoutTable1.TabIndex = 3;
            this.uLayoutTable1.TagExtend = ((System.Collections.Generic.List<object>)(resources.GetObject("uLayoutTable1.TagExtend")));
            this.uLayoutTable1.TagInfomation1 = null;
            this.uLayoutTable1.TagInfomation2 = null;
            // 
            // lblName
            // 
            this.lblName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.lblName.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblName.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lblName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblName.CurrentColor = System.Drawing.Color.Empty;
            this.lblName.IsInitiate = false;
            this.lblName.LanguageCode = "6173";
            this.lblName.Location = new System.Drawing.Point(3, 10);
            this.lblName.Name = "lblName";
            this.lblName.NoUseUserDefineChange = false;
            this.lblName.POSEditable = Retail.Object.E_POSEditable.SystemDefaultValue;
            this.lblName.setSize = new System.Drawing.Size(114, 14);
            this.lblName.Size = new System.Drawing.Size(114, 14);
            this.lblName.TabIndex = 1;
            this.lblName.TagExtend = null;
            this.lblName.TagInfomation1 = null;
            this.lblName.TagInfomation2 = null;
            this.lblName.Text = "Barcode Printer";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblName.UserDefineChangeable = false;
            // 
            // ucSelectBarcodePrinter
            // 
            this.Appearance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.uLayoutTable1);
            this.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.Name = "ucSelectBarcodePrinter";
            this.Size = new System.Drawing.Size(753, 35);
            ((System.ComponentModel.ISupportInitialize)(this.cboDimension.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBarcodePrinter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBrand.Properties)).EndInit();
            this.uLayoutTable1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
