using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Excel = Microsoft.Office.Interop.Excel;
using System.Configuration;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Data.SqlClient;
using System.Security.Principal;

namespace SytaNor.Clients.CommonForms.Utility
{
    /// <summary>
    /// This class is marked serializable so header lists can be stored or passed as a whole.
    /// </summary>
    [Serializable()]
    public class ExcelColumns
    {
        private string _name;
        private int _index;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public int Index
        {
            get { return _index; }
            set 
            {
                // Excel cell addressing is 1-based, so 0 or a negative number cannot name a
                // column.
                if (value > 0)
                    _index = value;
                else
                    throw new ArgumentException("Invalid Excel column number");
            }
        }
        /// <summary>
        /// The constructor stores index directly, so the positive-number check in the Index setter
        /// does not apply here.
        /// </summary>
        public ExcelColumns(string name, int index)
        {
            this._name = name;
            this._index = index;
        }
    }
    /// <summary>
    /// Contains all Excel related file operations
    /// </summary>
    ///<remarks>
    ///<code>
    ///using (ExcelHelper eh = new ExcelHelper(@"C:\Test.xls"))
    ///{
    ///    DataTable dt = eh.GetDataTable(true);
    ///    dataGridView1.DataSource = dt;
    ///}
    ///</code>
    ///</remarks>
    internal class ExcelHelper : IDisposable
    {
        #region Private Native Methods

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool EndTask(IntPtr hWnd, bool fShutDown, bool fForce);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

        [DllImport("kernel32.dll")]
        private static extern void SetLastError(uint dwErrCode);

        #endregion

        /// <summary>
        /// Marshal.ReleaseComObject for the calls below: it releases a real COM object and leaves
        /// alone the plain objects of the Excel stand-in, which the framework's method refuses.
        /// </summary>
        private static class Marshal
        {
            public static int ReleaseComObject(object o)
            {
                return System.Runtime.InteropServices.Marshal.IsComObject(o) ? System.Runtime.InteropServices.Marshal.ReleaseComObject(o) : 0;
            }
        }

        /// <summary>
        /// Event used to timeout Excel processing
        /// </summary>
        private AutoResetEvent _evnt;

        /// <summary>
        /// Stores headers of excel file
        /// </summary>
        private List<ExcelColumns> _excelColumns;

        /// <summary>
        /// Stores the data stored in excel file
        /// </summary>
        private DataTable _dt;

        /// <summary>
        /// SqlDataReader used to store data read from file
        /// </summary>
        private SqlDataReader _dr;

        /// <summary>
        /// Handles explicit dispose call
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Excel file used for processing
        /// </summary>
        private string _excelFile;

        /// <summary>
        /// Used to store the converted filename
        /// </summary>
        private string _dbFile;

        /// <summary>
        /// Used to impersonate user credentials
        /// </summary>
        private WindowsIdentity _identity;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ExcelHelper() : this(string.Empty)
        {
            
        }

        /// <summary>
        /// Used to specify whether to skip headers or not
        /// </summary>
        private bool _skipHeaders = true;

        /// <summary>
        /// Error raised by the last worker thread, passed on to the caller
        /// </summary>
        private System.Exception _workerError;

        /// <summary>
        /// Paramterized Constructor
        /// </summary>
        /// <param name="ExcelFile">Excel file used for processing</param>
        public ExcelHelper(string ExcelFile)
            : base()
        {
            // The identity is taken here, on the creating thread, so that every worker thread
            // later runs under the same account.
            _identity = WindowsIdentity.GetCurrent();
            _disposed = false;
            _excelFile = ExcelFile;
            _evnt = new AutoResetEvent(false);
        }

        /// <summary>
        /// Gets the headers of excel file
        /// </summary>
        /// <returns>Column collection</returns>
        /// <exception cref="System.Exception">System.Exception</exception>
        private void PvtGetHeaders()
        {
            try
            {
                // The worker runs on a new thread, so it impersonates the identity captured in the
                // constructor on the caller's thread.
                _identity.Impersonate();
                _excelColumns = new List<ExcelColumns>();
                // Generate a new caption(GUID) for the Excel process created
                string strGuid = Guid.NewGuid().ToString();
                IntPtr hWnd = IntPtr.Zero;

                Excel.Application excelApp = new Excel.Application();
                // kill Excel even if the user is currently editing that Excel file
                excelApp.Visible = false;
                // Set caption for identifying this process
                excelApp.Caption = strGuid;
                //Get handle of this process
                hWnd = new IntPtr(excelApp.Hwnd);

                Excel.Workbooks wbs = excelApp.Workbooks;
                // Open Excel File
                Excel.Workbook wb = wbs.Open(_excelFile, 0, true, 5, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                // Get a collection of worksheets
                Excel.Sheets sheets = wb.Worksheets;
                // Get number of worksheets
                int sheetCount = sheets.Count;
                // A workbook without worksheets leaves _excelColumns as an empty list.
                if (sheetCount > 0)
                {
                    // Get first worksheet
                    Excel.Worksheet ws = (Excel.Worksheet)sheets.get_Item(1);
                    // Get headers from the excel file
                    for (int colCount = 1; colCount < 50; colCount++)
                    {
                        Excel.Range xlsColumnName = (Excel.Range)ws.Cells[1, colCount];
                        if (xlsColumnName.Value2 == null)
                        {
                            // Free COM objects explicitly
                            Marshal.ReleaseComObject(xlsColumnName);
                            xlsColumnName = null;
                        }
                        else
                        {
                            // Column is the cell's 1-based position, so Index here is always at
                            // least 1.
                            _excelColumns.Add(new ExcelColumns(xlsColumnName.Value2.ToString(), xlsColumnName.Column));
                            // Free COM objects explicitly
                            Marshal.ReleaseComObject(xlsColumnName);
                            xlsColumnName = null;
                        }
                    }
                    // Free COM objects explicitly
                    Marshal.ReleaseComObject(ws);
                    ws = null;
                }
                // Close the workbook object
                wb.Close(false, null, null);
                // Close Excel object
                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
                excelApp = null;

                // Free COM objects explicitly                
                Marshal.ReleaseComObject(sheets);
                sheets = null;

                Marshal.ReleaseComObject(wbs);
                wbs = null;

                Marshal.ReleaseComObject(wb);
                wb = null;

                // Garbage Collect
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Try to kill the Excel process explicitly in case if 
                // it is hanged
                ForceClosingExcel(hWnd, strGuid);
                _evnt.Set();
            }
            catch (System.Exception e)
            {
                _workerError = new System.Exception(e.Message, e);
                _evnt.Set();
            }
        }

        /// <summary>
        /// Gets excel headers
        /// </summary>
        /// <returns></returns>
        public List<ExcelColumns> GetHeaders()
        {
            // Create a new thread to monitor the thread creation time.
            // This is to protect Excel from getting hanged.
            Thread t = new Thread(new ThreadStart(PvtGetHeaders));
            // The event is reset before the worker starts, so a signal left over from an earlier
            // operation cannot end this wait at once.
            _evnt.Reset();
            _workerError = null;
            // Start the thread
            t.Start();
            // Wait for 1 hour
            bool blnReturn = _evnt.WaitOne(3600000, false);
            if (blnReturn && _workerError != null)
                throw _workerError;
            if (blnReturn)
            {
                // This returns the shared field that the worker filled, not a copy, so a later
                // call on the same instance replaces it.
                return _excelColumns;
            }
            else
            {
                // If it exceeds abort the thread and throw an exception.
                try
                {
                    // Aborting raises ThreadAbortException on the worker thread, so the catch here
                    // only covers the case where that exception reaches this call.
                    t.Abort();
                }
                catch (ThreadAbortException)
                { 
                }
                throw new System.Exception("Operation (GetHeaders) Timed Out!!");
            }
        }

        /// <summary>
        /// Gets the data from excel file
        /// </summary>
        /// <returns>DataTable containing the data from dataset</returns>
        /// <exception cref="System.Exception">System.Exception</exception>
        private void PvtGetDataTable()
        {
            try
            {
                _identity.Impersonate();
                // Create a new DataTable to be filled
                _dt = new DataTable();
                // Generate a new caption(GUID) for the Excel process created
                string strGuid = Guid.NewGuid().ToString();
                IntPtr hWnd = IntPtr.Zero;

                // Create coulmns in DataTable with headers in excel file
                foreach (ExcelColumns column in _excelColumns)
                {
                    // Every column is typed as string because each cell is stored through
                    // Value2.ToString(). Two headers with the same name make Columns.Add throw,
                    // since DataTable column names must be unique.
                    _dt.Columns.Add(column.Name, typeof(string));
                }
                Excel.Application excelApp = new Excel.Application();
                // kill Excel even if the user is currently editing that Excel file
                excelApp.Visible = false;
                // Set caption for identifying this process
                excelApp.Caption = strGuid;
                //Get handle of this process
                hWnd = new IntPtr(excelApp.Hwnd);

                Excel.Workbooks wbs = excelApp.Workbooks;
                // Open Excel File
                Excel.Workbook wb = wbs.Open(_excelFile, 0, true, 5, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                // Get a collection of worksheets
                Excel.Sheets sheets = wb.Worksheets;
                // Get number of worksheets
                int sheetCount = sheets.Count;
                // With no worksheets, the table keeps its columns and has no rows.
                if (sheetCount > 0)
                {
                    // Get first worksheet
                    Excel.Worksheet ws = (Excel.Worksheet)sheets.get_Item(1);

                    // x holds one cell at a time and is released right after each read, so no cell
                    // wrapper keeps Excel alive.
                    Excel.Range x = null;
                    // Get the data from excel file
                    int rowNum = 0;
                    // specify whether to skip the headers row or not
                    if (_skipHeaders)
                        rowNum = 2;
                    else
                        rowNum = 1;
                    // Used to keep track of blank rows
                    int blankRows = 0;
                    // Used to keep track of blank rows for
                    // each row
                    bool isBlankCol = false;
                    while (true)
                    {
                        // Reading stops after six blank rows in a row. Every all-empty row up to
                        // that point is skipped and not added.
                        if (blankRows > 5)
                            break;

                        DataRow row = _dt.NewRow();
                        isBlankCol = true;
                        for (int colNum = 0; colNum < _dt.Columns.Count; colNum++)
                        {
                            // Cells are read at the column's own Index, not at colNum. A header
                            // list with gaps, such as columns 1, 3 and 7, still lands in the right
                            // DataTable column, because _dt was built from _excelColumns in the
                            // same order.
                            x = (Excel.Range)ws.Cells[rowNum, _excelColumns[colNum].Index];
                            if (x.Value2 == null)
                            {
                                row[colNum] = string.Empty;
                            }
                            else
                            {
                                row[colNum] = x.Value2.ToString();
                                isBlankCol = false;
                            }

                            // Free COM objects explicitly
                            Marshal.ReleaseComObject(x);
                            x = null;
                        }
                        // An all-empty row is dropped and not added as a row of empty strings.
                        if (isBlankCol)
                        {
                            blankRows++;
                            row = null;
                        }
                        else
                        {
                            _dt.Rows.Add(row);
                            blankRows = 0;
                        }
                        // rowNum moves forward for blank rows too, so each pass reads the next
                        // sheet row.
                        rowNum++;
                    }
                    // Free COM objects explicitly
                    Marshal.ReleaseComObject(ws);
                    ws = null;
                }
                // Close the workbook object
                wb.Close(false, null, null);
                // Close Excel object
                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
                excelApp = null;

                // Free COM objects explicitly
                
                Marshal.ReleaseComObject(sheets);
                sheets = null;

                Marshal.ReleaseComObject(wbs);
                wbs = null;

                Marshal.ReleaseComObject(wb);
                wb = null;

                // Garbage Collect
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Kill the hanged Excel process
                ForceClosingExcel(hWnd, strGuid);
                _evnt.Set();
            }
            catch (System.Exception e)
            {
                _workerError = new System.Exception(e.Message, e);
                _evnt.Set();
            }
        }

        /// <summary>
        /// Overriden method to get the data of excel file
        /// </summary>
        /// <param name="Columns">List of Excelcolums to read</param>
        /// <param name="SkipHeaders">Whether to skip the header row</param>
        /// <returns>DataTable containing data from excel files</returns>
        public DataTable GetDataTable(List<ExcelColumns> Columns, bool SkipHeaders)
        {
            _excelColumns = Columns;
            _skipHeaders = SkipHeaders;
            // Create a new thread to monitor the thread creation time.
            // This is to protect Excel from getting hanged.
            Thread t = new Thread(new ThreadStart(PvtGetDataTable));
            _evnt.Reset();
            _workerError = null;
            // Start the thread
            t.Start();
            // Wait for 1 hour
            bool blnReturn = _evnt.WaitOne(3600000, false);
            if (blnReturn && _workerError != null)
                throw _workerError;
            if (blnReturn)
            {
                return _dt;
            }
            else
            {
                // If it exceeds abort the thread and throw an exception.
                try
                {
                    t.Abort();
                }
                catch (ThreadAbortException)
                { 
                    
                }
                throw new System.Exception("Operation (GetDataTable) Timed Out!!");
            }
        }

        /// <summary>
        /// Overriden method to get the data of excel file
        /// </summary>
        /// <returns>DataTable containing data from excel files</returns>
        public DataTable GetDataTable(bool SkipHeaders)
        {
            // GetHeaders runs its own worker thread and its own wait of up to an hour before the
            // data read starts. The whole call can therefore take up to two hours, and both waits
            // share _evnt.
            _excelColumns = GetHeaders();
            _skipHeaders = SkipHeaders;
            // Create a new thread to monitor the thread creation time.
            // This is to protect Excel from getting hanged.
            Thread t = new Thread(new ThreadStart(PvtGetDataTable));
            _evnt.Reset();
            _workerError = null;
            // Start the thread
            t.Start();
            // Wait for 1 hour
            bool blnReturn = _evnt.WaitOne(3600000, false);
            if (blnReturn && _workerError != null)
                throw _workerError;
            if (blnReturn)
            {
                return _dt;
            }
            else
            {
                // If it exceeds abort the thread and throw an exception.
                try
                {
                    t.Abort();
                }
                catch (ThreadAbortException)
                { 
                    
                }
                throw new System.Exception("Operation (GetDataTable) Timed Out!!");
            }
        }

        /// <summary>
        /// Converts an excel file to CSV format
        /// </summary>
        /// <exception cref="System.Exception">System.Exception</exception>
        private void PvtConvertToCsv()
        {
            try
            {
                _identity.Impersonate();
                int _noOfCols = Convert.ToInt32(ConfigurationManager.AppSettings["MergeColumns"]);
                // Generate a new caption(GUID) for the Excel process created
                string strGuid = Guid.NewGuid().ToString();
                IntPtr hWnd = IntPtr.Zero;

                StringBuilder _strBuffer = new StringBuilder();

                Excel.Application excelApp = new Excel.Application();
                // kill Excel even if the user is currently editing that Excel file
                excelApp.Visible = false;
                // Set caption for identifying this process
                excelApp.Caption = strGuid;
                //Get handle of this process
                hWnd = new IntPtr(excelApp.Hwnd);

                Excel.Workbooks wbs = excelApp.Workbooks;
                // Open Excel File
                Excel.Workbook wb = wbs.Open(_excelFile, 0, true, 5, "", "", false, Excel.XlPlatform.xlWindows, "", true, false, 0, true, false, false);
                // Get a collection of worksheets
                Excel.Sheets sheets = wb.Worksheets;
                // Get number of worksheets
                int sheetCount = sheets.Count;
                if (sheetCount > 0)
                {
                    // Get first worksheet
                    Excel.Worksheet ws = (Excel.Worksheet)sheets.get_Item(1);

                    Excel.Range x = null;
                    // Get the data from excel file
                    int rowNum = 1;
                    // Blank rows
                    int blankRows = 0;
                    while (true)
                    {
                        // Reading ends after six empty first-column cells in a row, because a
                        // non-empty row resets the count to zero.
                        if (blankRows > 5)
                            break;
                        x = (Excel.Range)ws.Cells[rowNum, 1];
                        // Only column A decides whether a row is blank. A row with an empty first
                        // cell is left out of the output even if later cells hold data.
                        if (x.Value2 == null)
                        {
                            // Free COM objects explicitly                            
                            Marshal.ReleaseComObject(x);
                            x = null;
                            blankRows++;
                        }
                        else
                        {
                            blankRows = 0;
                            // Free COM objects explicitly
                            Marshal.ReleaseComObject(x);
                            x = null;
                            // Write the rows to string builder
                            for (int colNum = 0; colNum < _noOfCols; colNum++)
                            {
                                x = (Excel.Range)ws.Cells[rowNum, colNum + 1];
                                if (x.Value2 == null)
                                {
                                    _strBuffer.Append(";");
                                }
                                else
                                {
                                    _strBuffer.Append(x.Value2.ToString() + ";");
                                }
                                // Free COM objects explicitly
                                Marshal.ReleaseComObject(x);
                                x = null;
                            }
                            _strBuffer.Append("\r\n");
                        }
                        rowNum++;
                    }
                    // Free COM objects explicitly
                    Marshal.ReleaseComObject(ws);
                    ws = null;
                }
                // Close the workbook object
                wb.Close(false, null, null);
                // Close Excel object
                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
                excelApp = null;

                // Free COM objects explicitly

                Marshal.ReleaseComObject(sheets);
                sheets = null;
                Marshal.ReleaseComObject(wbs);
                wbs = null;
                Marshal.ReleaseComObject(wb);
                wb = null;

                // Garbage Collect
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                // Yield the thread to let Excel cleanly close before killing it
                Thread.Sleep(1000);

                // Kill the hanged Excel process
                ForceClosingExcel(hWnd, strGuid);

                // Write the file
                FileInfo dbFile = new FileInfo(_dbFile);
                // The text file is written only after Excel has been closed. CreateText overwrites
                // any existing file at _dbFile.
                StreamWriter sr = dbFile.CreateText();
                sr.Write(_strBuffer.ToString());
                sr.Close();
                _strBuffer = null;
                _evnt.Set();
            }
            catch (System.Exception e)
            {
                _workerError = new System.Exception(e.Message, e);
                _evnt.Set();
            }
        }

        /// <summary>
        /// Overriden method to convert an excel file to CSV format
        /// </summary>
        /// <returns>New filename</returns>
        public string ConvertToCsv(string FileName)
        {
            _dbFile = FileName;
            // Create a new thread to monitor the thread creation time.
            // This is to protect Excel from getting hanged.
            Thread t = new Thread(new ThreadStart(PvtConvertToCsv));
            _evnt.Reset();
            _workerError = null;
            // Start the thread
            t.Start();
            // Wait for 1 hour
            bool blnReturn = _evnt.WaitOne(3600000, false);
            if (blnReturn && _workerError != null)
                throw _workerError;
            if (blnReturn)
            {
                t = null;
                // The return value is the same path the caller passed in.
                return _dbFile;  
            }
            else
            {
                // If it exceeds abort the thread and throw an exception.
                try
                {
                    t.Abort();
                }
                catch (ThreadAbortException)
                { 
                   
                }
                throw new System.Exception("Operation (ConvertToCsv) Timed Out!!");
            }
        }

        /// <summary>
        /// Exports the stored data table to an excel file
        /// </summary>
        /// <exception cref="System.Exception">System.Exception</exception>
        private void PvtExportData()
        {
            try
            {
                _identity.Impersonate();
                // Generate a new caption(GUID) for the Excel process created
                string strGuid = Guid.NewGuid().ToString();
                IntPtr hWnd = IntPtr.Zero;

                Excel.Application excelApp = new Excel.Application();
                // kill Excel even if the user is currently editing that Excel file
                excelApp.Visible = false;
                // Set caption for identifying this process
                excelApp.Caption = strGuid;
                //Get handle of this process
                hWnd = new IntPtr(excelApp.Hwnd);
                // xlRange is kept only so it can be released explicitly after the workbook is
                // closed.
                Excel.Range xlRange;

                Excel.Workbooks wbs = excelApp.Workbooks;
                Excel.Workbook wb = wbs.Add(System.Reflection.Missing.Value);
                Excel.Worksheet ws = (Excel.Worksheet)wb.ActiveSheet;
                int i = 2;
                // Load Column Headers
                for (int y = 0; y < _dt.Columns.Count; y++)
                {
                    // Row 1 holds the column captions, so data rows start at row 2 (i = 2).
                    ws.Cells[1, y + 1] = _dt.Columns[y].Caption;
                }
                // The table name is compared without regard to case. For "Contatti", the first 9
                // columns are written as text, and for any other table the first 3.
                if (string.Compare(_dt.TableName, "Contatti", true) == 0)
                {
                    for (int rows = 0; rows < _dt.Rows.Count; rows++)
                    {
                        for (int cols = 0; cols < _dt.Columns.Count; cols++)
                        {
                            if (cols < 9)
                            {
                                // The leading apostrophe makes Excel store the value as text, so
                                // leading zeros and long digit strings are kept as typed. The
                                // apostrophe itself is not shown in the cell.
                                ws.Cells[i, cols + 1] = "'" + _dt.Rows[rows][cols].ToString();
                            }
                            else
                            {
                                ws.Cells[i, cols + 1] = _dt.Rows[rows][cols].ToString();
                            }
                        }
                        i++;
                    }
                }
                else
                {
                    for (int rows = 0; rows < _dt.Rows.Count; rows++)
                    {
                        for (int cols = 0; cols < _dt.Columns.Count; cols++)
                        {
                            if (cols < 3)
                            {
                                ws.Cells[i, cols + 1] = "'" + _dt.Rows[rows][cols].ToString();
                            }
                            else
                            {
                                ws.Cells[i, cols + 1] = _dt.Rows[rows][cols].ToString();
                            }
                        }
                        i++;
                    }
                }
                // Set auto format for bold column header
                ws.get_Range("A1", "Z1").Font.Bold = true;
                ws.get_Range("A1", "Z1").VerticalAlignment = Excel.XlVAlign.xlVAlignCenter;
                xlRange = ws.get_Range("A1", "Z1");
                // Set auto fit for contacts
                xlRange.EntireColumn.AutoFit();
                // Set visible to false
                excelApp.Visible = false;
                // UserControl false lets Quit end the instance, because Excel does not treat it as
                // opened by a user.
                excelApp.UserControl = false;

                // Save the file
                wb.SaveAs(_excelFile, Excel.XlFileFormat.xlWorkbookNormal, null, null, false, false, Excel.XlSaveAsAccessMode.xlShared, false, false, null, null, null);
                wb.Close(false, null, null);
                // Close Excel object
                excelApp.Quit();
                Marshal.ReleaseComObject(excelApp);
                excelApp = null;

                // Free COM objects explicitly
                Marshal.ReleaseComObject(xlRange);
                xlRange = null;
                Marshal.ReleaseComObject(wbs);
                wbs = null;
                Marshal.ReleaseComObject(wb);
                wb = null;

                // Garbage Collect
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Kill the hanged Excel process
                ForceClosingExcel(hWnd, strGuid);
                _evnt.Set();
            }
            catch (System.Exception e)
            {
                _workerError = new System.Exception(e.Message, e);
                _evnt.Set();
            }
        }

        /// <summary>
        /// Overriden Method to export a data table to an excel file
        /// </summary>
        /// <param name="DataToExport">Data to export</param>
        /// <param name="ExcelFile">Excel file to create</param>
        public string ExportData(DataTable DataToExport, string ExcelFile)
        {
            _dt = DataToExport;
            _excelFile = ExcelFile;
            // Create a new thread to monitor the thread creation time.
            // This is to protect Excel from getting hanged.
            Thread t = new Thread(new ThreadStart(PvtExportData));
            _evnt.Reset();
            _workerError = null;
            // Start the thread
            t.Start();
            // Wait for 1 hour
            bool blnReturn = _evnt.WaitOne(3600000, false);
            if (blnReturn && _workerError != null)
                throw _workerError;
            if (blnReturn)
            {
                // "OK" is returned only when the worker signalled before the timeout.
                return "OK";
            }
            else
            {
                // If it exceeds abort the thread and throw an exception.
                try
                {
                    t.Abort();
                }
                catch (ThreadAbortException)
                {
                    
                }
                throw new System.Exception("Operation (ExportData) Timed Out!!");
            }
        }

        /// <summary>
        /// Kills the Excel process explicitly
        /// </summary>
        /// <param name="Handle">Handle of the Excel process</param>
        /// <param name="Caption">Caption of the Excel process</param>
        private void ForceClosingExcel(IntPtr Handle, string Caption)
        {
            // The window and process calls below exist on Windows only; elsewhere no Excel process
            // is left to close.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            // Clear any left over function call errors
            SetLastError(0);
            // When no handle was captured, the window is looked up by its unique caption. If
            // neither is found, nothing is closed.
            if (Handle.Equals(IntPtr.Zero))
            {
                // Get the Window handle for this instance
                Handle = ExcelHelper.FindWindow(null, Caption);
                // exit if no error code returned
                if (Handle.Equals(IntPtr.Zero))
                    return;
            }
            // Instantiate a new process to close the instance if any left intact.
            uint intProcessID;
            // The window's owning process ID is returned through intProcessID. A value of 0 means
            // no process owns the window any more.
            uint intThreadID = GetWindowThreadProcessId(Handle, out intProcessID);

            // A 0 in the process ID indicates that the program is no longer running.
            if (intProcessID == 0)
            {
                // Shut down any Excel processes hung in ActiveMode
                ExcelHelper.EndTask(Handle, false, true);

                // Shut down any hung Excel processes.
                foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcessesByName("EXCEL"))
                {
                    if (p.Handle.Equals(Handle))
                    {
                        p.CloseMainWindow();
                        p.Refresh();

                        if (p.HasExited)
                            break;

                        p.Kill();
                        break;
                    }
                }
            }
            else
            {
                // This process is asked to close its main window first, and it is killed only if
                // it has not exited after Refresh.
                System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById((int)intProcessID);
                p.CloseMainWindow();
                p.Refresh();

                if (p.HasExited)
                    return;
                p.Kill();
            }
        }


        #region IDisposable Members

        public void Dispose()
        {
            if (!this._disposed)
            {
                if (_excelColumns != null)
                {
                    _excelColumns = null;
                }
                if (_dt != null)
                {
                    _dt.Dispose();
                    _dt = null;
                }
                if (_evnt != null)
                {
                    _evnt.Reset();
                    // Once Dispose has run, the event is closed and set to null, so this instance
                    // cannot run another operation.
                    _evnt.Close();
                    _evnt = null;
                }
                if (_dr != null)
                {
                    _dr.Dispose();
                    _dr = null;
                }
            }
            if (_identity != null)
            {
                _identity.Dispose();
                _identity = null;
            }
            // Finalization is suppressed because this class has no finalizer work left to do after
            // Dispose.
            GC.SuppressFinalize(this);
            GC.Collect();
        }

        #endregion
    }
}
