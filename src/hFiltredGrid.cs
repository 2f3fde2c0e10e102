/*
 * Loads one table or query from an OLE DB or SQLite connection into a read-only grid and lets the
 * user find rows by typing. Connect fills a DataSet through the adapter built by OpenDbConnection,
 * binds the first table to one BindingSource shared by the grid and the navigator, applies the
 * GridColumns settings and sorts. Typing in txtFind runs FindAutoCompleteText, which moves the
 * binding position to the first matching row and completes the typed text. Typing in txtFilter
 * builds a 'like' expression over the visible columns. ApplyFilters joins the filter-box and
 * find-box expressions into BindingSource.Filter, and Enter, clicks or double clicks raise
 * Selected with the values of the current row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace HERO_Controls
{
    /// <summary>
    /// Most handlers and helpers wrap their body in an empty catch, so an exception stops the step
    /// where it happens and nothing is passed to the caller or the user.
    /// </summary>
    public class hFiltredGrid : UserControl
    {
        /// <summary>
        /// The Find and Filter color pairs are applied to txtFind and txtFilter by
        /// ManagetxtFindColors and ManagetxtFilterColors; the NotMatched pair replaces them when a
        /// box holds text that matches nothing.
        /// </summary>
        private Color _FindForeColor = Color.DodgerBlue;
        private Color _FilterForeColor = Color.DodgerBlue;
        private Color _NotMatchedForeColor = Color.Yellow;
        private Color _FindBackColor = Color.WhiteSmoke;
        private Color _FilterBackColor = Color.WhiteSmoke;
        private Color _NotMatchedBackcolor = Color.Red;
        /// <summary>
        /// Drives the layout in ManageFilterVisible and decides whether txtFilter_TextChanged turns
        /// the filter text into a filter expression.
        /// </summary>
        private bool _IsFilterVisible = false;
        /// <summary>
        /// Starts true so the filter box shows its normal colors before any filter runs;
        /// ApplyFilters sets it false when the combined filter leaves zero rows.
        /// </summary>
        private bool _IsFilterMatched = true;
        /// <summary>
        /// Every selection path (Enter in either box, cell click, double click, Enter in the grid)
        /// checks this flag before raising Selected. FindAutoCompleteText sets it on a hit, and a
        /// position change sets it when the copied cell text is non-empty.
        /// </summary>
        private bool _IsFindMatched = false;
        private string _ConnectionString = "";
        private string _TableName = "";
        private hFiltredGridColumns _GridColumns = new hFiltredGridColumns();
        private Image _FilterButtonNormalImage;
        private Image _FilterButtonShowFilterImage;
        private Image _FilterButtonRemoveFiterImage;
        private Image _FilterButtonFiltredImage;
        /// <summary>
        /// A match in FindOtherCompleteWord counts only if the character just before it is in this
        /// list; StartWithFilter also puts each of these characters in front of the typed text to
        /// build 'like' patterns.
        /// </summary>
        private List<char> _WordSeparator = new List<char> { ' ', '-', '(', '|', ')' };
        /// <summary>
        /// Reentrancy guard: it is true while the control itself writes txtFind.Text or moves the
        /// binding position, so the resulting TextChanged and PositionChanged events do not start
        /// another search or overwrite the text.
        /// </summary>
        private bool _IgnoreFindTextChanged = false;
        /// <summary>
        /// While true, ApplyFilters leaves BindingSource.Filter and the filter colors as they are.
        /// </summary>
        private bool _IgnoreFilterTextChanged = false;

        /// <summary>
        /// These are created by OpenDbConnection and Connect; _BindingSource stays null until a
        /// successful Connect, which is why the handlers test _IsConnected or null before using it.
        /// </summary>
        private IDbConnection _DbConnection;
        private DataSet _DataSet;
        private IDataAdapter _DataAdapter;
        private DataTable _DataTable;
        private BindingSource _BindingSource;

        /// <summary>
        /// Index of the first grid column left visible by GridColumns;
        /// _BindingSource_PositionChanged reads this column when the sorted column cannot be read.
        /// Connect sets it to 0 when no column qualified but columns exist.
        /// </summary>
        private int _FirstVisibleColumn = 0;
        private string _FileFullPath = "";
        private E_ConnectionType _ConnectionType = E_ConnectionType.OleDb;
        private E_GridSelectionMode _GridSelectionMode = E_GridSelectionMode.DoubleClick;
        private bool _IsConnected = false;
        /// <summary>
        /// Filter text from the filter box and from the find box (the latter only in
        /// StartWithFilter mode); ApplyFilters joins the non-empty ones with " and ".
        /// </summary>
        private string _FromFilterFilterString = "";
        private string _FromFindFilterString = "";
        private E_FindType _FindType = E_FindType.FindFirst;
        private E_NotMatchedManagement _NotMatchedManagement = E_NotMatchedManagement.GoToFilter;
        /// <summary>
        /// Every "[Text]" in the body and in the title is replaced by the current find text before
        /// the message box is shown.
        /// </summary>
        private string _NotMatchedMessageBody = "Unable to find [Text]\r\nPlease do another selection";
        private string _NotMatchedMessageTitle = "Warning";
        private bool _FindOnlyIfFirstWord = false;

        #region Properties

        public string NotMatchedMessageBody
        {
            get { return _NotMatchedMessageBody; }
            set { _NotMatchedMessageBody = value; }
        }

        public string NotMatchedMessageTitle
        {
            get { return _NotMatchedMessageTitle; }
            set { _NotMatchedMessageTitle = value; }
        }

        /// <summary>
        /// When true, only prefix matches from FindFirstWord are tried, never matches that start
        /// after a word separator.
        /// </summary>
        public bool FindOnlyIfFirstWord
        {
            get { return _FindOnlyIfFirstWord; }
            set { _FindOnlyIfFirstWord = value; }
        }


        /// <summary>
        /// When it has entries, it decides which database columns are visible, their header text,
        /// the search order, the sort and the collection passed in Selected; when empty, the grid's
        /// own columns are used for all of these.
        /// </summary>
        public hFiltredGridColumns GridColumns
        {
            get { return _GridColumns; }
            set { _GridColumns = value; }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }

        /// <summary>
        /// Either a plain table name, wrapped as Select * from [name], or a whole query if it
        /// contains both "SELECT " and " FROM " in any letter case; see GetSelectString.
        /// </summary>
        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }

        public E_ConnectionType ConnectionType
        {
            get { return _ConnectionType; }
            set { _ConnectionType = value; }
        }

        /// <summary>
        /// The setter only redoes the layout; it does not change the button image or rebuild the
        /// filter string from txtFilter.
        /// </summary>
        public bool IsFilterVisible
        {
            get { return _IsFilterVisible; }
            set 
            {
                _IsFilterVisible = value;
                ManageFilterVisible();            
            }
        }

        /// <summary>
        /// False after ApplyFilters when the combined filter leaves zero rows in the binding
        /// source.
        /// </summary>
        public bool IsFilterMatched
        {
            get { return _IsFilterMatched; }
        }

        public bool IsFindMatched
        {
            get { return _IsFindMatched; }
        }

        /// <summary>
        /// True from the end of a successful Connect until Disconnect.
        /// </summary>
        public bool IsConnected
        {
            get { return _IsConnected; }
        }

        /// <summary>
        /// Read on every search, so a replaced list takes effect at the next keystroke.
        /// </summary>
        public List<char> WordSeparator
        {
            get { return _WordSeparator; }
            set { _WordSeparator = value; }
        }

        public string FileFullPath
        {
            get { return _FileFullPath; }
            set { _FileFullPath = value; }
        }

        /// <summary>
        /// SingleClick raises Selected on a cell click, DoubleClick on a cell double click; Enter
        /// raises it in both modes.
        /// </summary>
        public E_GridSelectionMode GridSelectionMode
        {
            get { return _GridSelectionMode; }
            set { _GridSelectionMode = value; }
        }

        /// <summary>
        /// A change made while connected reruns the search on the current text; setting the same
        /// value does nothing.
        /// </summary>
        public E_FindType FindType
        {
            get { return _FindType; }
            set 
            {
                try
                {
                    if (_FindType != value)
                    {
                        _FindType = value;
                        if (_IsConnected)
                        {
                            switch (_FindType)
                            {
                                case E_FindType.FindFirst:
                                    // Switching back to FindFirst drops the find-box filter and
                                    // reapplies the filters, so rows hidden by StartWithFilter
                                    // come back.
                                    _FromFindFilterString = "";
                                    ApplyFilters();
                                    break;
                                case E_FindType.StartWithFilter:
                                    break;
                                default:
                                    break;
                            }
                            // For StartWithFilter the search itself builds and applies the
                            // find-box filter from the current text.
                            FindAutoCompleteText();
                        }
                    }
                }
                catch
                { }
            }
        }

        /// <summary>
        /// Used only when Enter is pressed in the find box while its text matches nothing.
        /// </summary>
        public E_NotMatchedManagement NotMatchedManagement
        {
            get { return _NotMatchedManagement; }
            set { _NotMatchedManagement = value; }
        }

        [Category("Colors")]
        public Color GridBackColor
        {
            get { return this.dgGrid.BackgroundColor; }
            set { this.dgGrid.BackgroundColor = value; }
        }

        [Category("Colors")]
        public Color FindForeColor
        {
            get { return _FindForeColor; }
            set { _FindForeColor = value; }
        }

        [Category("Colors")]
        public Color FilterForeColor
        {
            get { return _FilterForeColor; }
            set { _FilterForeColor = value; }
        }

        [Category("Colors")]
        public Color NotMatchedForeColor
        {
            get { return _NotMatchedForeColor; }
            set { _NotMatchedForeColor = value; }
        }

        /// <summary>
        /// The getter reads the position box only; the setter colors both the position box and the
        /// count label.
        /// </summary>
        [Category("Colors")]
        public Color NavigatorForeColor
        {
            get { return this.bindingNavigatorPositionItem.ForeColor; }
            set 
            {
                this.bindingNavigatorPositionItem.ForeColor = value;
                this.bindingNavigatorCountItem.ForeColor = value;
            }
        }

        [Category("Colors")]
        public Color FindBackColor
        {
            get { return _FindBackColor; }
            set { _FindBackColor = value; }
        }

        [Category("Colors")]
        public Color FilterBackColor
        {
            get { return _FilterBackColor; }
            set { _FilterBackColor = value; }
        }

        [Category("Colors")]
        public Color NotMatchedBackcolor
        {
            get { return _NotMatchedBackcolor; }
            set { _NotMatchedBackcolor = value; }
        }

        [Category("Colors")]
        public Color NavigatorBackColor
        {
            get { return this.bnNavigator.BackColor; }
            set { this.bnNavigator.BackColor = value; }
        }

        [Category("Colors")]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        /// <summary>
        /// Setting this raises txtFind's TextChanged, so it runs the same search as typing the
        /// text.
        /// </summary>
        [Category("Text")]
        public string FindText
        {
            get { return this.txtFind.Text; }
            set { this.txtFind.Text = value; }
        }

        /// <summary>
        /// Setting this raises txtFilter's TextChanged; the text becomes a filter only while the
        /// filter box is visible.
        /// </summary>
        [Category("Text")]
        public string FilterText
        {
            get { return this.txtFilter.Text; }
            set { this.txtFilter.Text = value; }
        }

        /// <summary>
        /// OnResize is rerun because the button size follows the text box height; the base handler
        /// then receives null event args.
        /// </summary>
        [Category("Font")]
        public Font TextBoxFont
        {
            get { return this.txtFind.Font; }
            set
            {
                this.txtFind.Font = value;
                this.txtFilter.Font = value;
                OnResize(null);
            }
        }

        /// <summary>
        /// The getter reads the position box only; the setter sets the font of both navigator
        /// items.
        /// </summary>
        [Category("Font")]
        public Font NavigatorFont
        {
            get { return this.bindingNavigatorPositionItem.Font; }
            set
            {
                this.bindingNavigatorPositionItem.Font = value;
                this.bindingNavigatorCountItem.Font = value;
            }
        }

        /// <summary>
        /// The search and the filter read the Name and Visible of these columns, so changes made
        /// through this property change what is searched.
        /// </summary>
        [Category("Grid")]
        public DataGridView Grid
        {
            get { return dgGrid; }
        }

        /// <summary>
        /// Refreshes the button with its not-hovered image, which is this image only while the
        /// filter is hidden.
        /// </summary>
        [Category("Images")]
        public Image FilterButtonNormalImage
        {
            get { return _FilterButtonNormalImage; }
            set 
            { 
                _FilterButtonNormalImage = value;
                ManageFilterButtonImage(false);
            }
        }

        /// <summary>
        /// Stored only; the button shows it at the next hover, click or pointer leave.
        /// </summary>
        [Category("Images")]
        public Image FilterButtonShowFilterImage
        {
            get { return _FilterButtonShowFilterImage; }
            set 
            { 
                _FilterButtonShowFilterImage = value;
            }
        }

        [Category("Images")]
        public Image FilterButtonRemoveFiterImage
        {
            get { return _FilterButtonRemoveFiterImage; }
            set 
            { 
                _FilterButtonRemoveFiterImage = value;
            }
        }

        [Category("Images")]
        public Image FilterButtonFiltredImage
        {
            get { return _FilterButtonFiltredImage; }
            set 
            { 
                _FilterButtonFiltredImage = value;
            }
        }

        #endregion

        #region Life time Events

        /// <summary>
        /// The images are set after InitializeComponent so the resource defaults are in place
        /// before any property setter runs.
        /// </summary>
        public hFiltredGrid()
        {
            InitializeComponent();

            // Init Images
            this._FilterButtonNormalImage = HERO_Controls.Properties.Resources.Search;
            this._FilterButtonShowFilterImage = HERO_Controls.Properties.Resources.Search_Previous;
            this._FilterButtonRemoveFiterImage = HERO_Controls.Properties.Resources.Search_Next;
            this._FilterButtonFiltredImage = HERO_Controls.Properties.Resources.Filter;
        }

        /// <summary>
        /// Makes the filter button a square two pixels larger than txtFilter's height and pins it
        /// to the right edge, puts the grid right under the text row with the height left by the
        /// text row and the navigator, and recomputes the text box widths. With a text height of 22
        /// at width 393, the button is 24x24 and its Left is 393 - 24 + 1 = 370.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            try
            {
                try
                {
                    int spacerWidth = 2;
                    btnFilter.Size = new Size(txtFilter.Height + spacerWidth, txtFilter.Height + spacerWidth);
                    btnFilter.Left = this.Width - btnFilter.Width + spacerWidth/2;

                    dgGrid.Top = txtFilter.Top + txtFilter.Height;
                    dgGrid.Height = this.Height - txtFilter.Height - bnNavigator.Height;

                    ManageFilterVisible();
                }
                catch
                {}
                // The base handler still runs when the layout above fails, because that failure is
                // caught on its own.
                base.OnResize(e);
            }
            catch
            {}
        }

        #endregion

        #region Grid Events

        /// <summary>
        /// Each edit starts a search; edits made by the search itself are skipped by the guard.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            FindAutoCompleteText();
        }

        /// <summary>
        /// Handles Backspace and Enter in the find box, and only while connected.
        /// </summary>
        private void txtFind_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Manage Enter Key
                if (_IsConnected)
                {
                    // After a completion the tail from the caret to the end is selected, so a
                    // plain Backspace would only remove that tail. Here the tail and the character
                    // before the caret are removed and the search runs again: with "Paris" shown
                    // after typing "Pa", the text becomes "P" and the search runs on "P".
                    if (e.KeyChar == (char)Keys.Back)
                    {
                        if (_IsFindMatched && txtFind.SelectionStart > 0)
                        {
                            // RAZ Boolean
                            _IgnoreFindTextChanged = true;
                            // Save Position
                            int position = txtFind.SelectionStart;
                            // Remove Last Char
                            txtFind.Text = txtFind.Text.Substring(0, txtFind.SelectionStart - 1);
                            // Apply Position
                            txtFind.SelectionStart = position;
                            // Do not catch key
                            e.Handled = true;
                            // RAZ Boolean
                            _IgnoreFindTextChanged = false;
                            // Do Text Find
                            FindAutoCompleteText();
                        }
                    }
                    else if (e.KeyChar == '\r')
                    {
                        // Enter raises Selected on a match; otherwise NotMatchedManagement decides
                        // what happens to the typed text.
                        if (_IsFindMatched)
                        {
                            OnSelected();
                        }
                        else
                        {
                            switch (_NotMatchedManagement)
                            {
                                case E_NotMatchedManagement.Nothing:
                                    // Do not notify, just wait more letters to try to match
                                    break;
                                case E_NotMatchedManagement.GoToFilter:
                                    // Display the filter 
                                    if (!_IsFilterVisible)
                                    {
                                        // The filter must be visible before txtFilter.Text is set,
                                        // or txtFilter_TextChanged would build an empty filter
                                        // from it.
                                        _IsFilterVisible = true;
                                        ManageFilterVisible();
                                    }
                                    // Moving the text into the filter box filters all visible
                                    // columns on it; clearing txtFind then runs the search on
                                    // empty text, which in StartWithFilter mode also drops the
                                    // find-box filter.
                                    txtFilter.Text = txtFind.Text;
                                    txtFind.Text = "";
                                    break;
                                case E_NotMatchedManagement.ShowNotMatchedMessage:
                                    // Shows the message and clears the find box so the user can
                                    // type again.
                                    string body = _NotMatchedMessageBody.Replace("[Text]", txtFind.Text);
                                    MessageBox.Show(body, _NotMatchedMessageTitle.Replace("[Text]", txtFind.Text), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    txtFind.Text = "";
                                    break;
                                default:
                                    // Do not notify, just wait more letters to try to match
                                    break;
                            }
                        }
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Down arrow moves the focus to the grid, and only when there is at least one row to move
        /// to.
        /// </summary>
        private void txtFind_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down && _IsConnected && _BindingSource != null && _BindingSource.Count > 0)
                {
                    dgGrid.Focus();
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Enter in the filter box raises Selected only when the find box holds a match for the
        /// current row.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (_IsConnected && e.KeyChar == '\r' && _IsFindMatched)
                {
                    OnSelected();
                }
            }
            catch
            { }
        }

        private void txtFilter_KeyUp(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Down && _IsConnected && _BindingSource != null && _BindingSource.Count > 0)
                {
                    dgGrid.Focus();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// A visible, non-empty filter box yields a contains-anywhere pattern over every visible
        /// column, e.g. "ab" gives ([Name] like '*ab*') or ([City] like '*ab*'); an empty or hidden
        /// box clears this part of the filter.
        /// </summary>
        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtFilter.Text != "" && _IsFilterVisible)
                {
                    _FromFilterFilterString = GetFilterString("like '*" + GetFormattedDatabaseString(txtFilter.Text) + "*'");
                }
                else
                {
                    _FromFilterFilterString = "";
                }
                ApplyFilters();
            }
            catch
            { }
        }

        /// <summary>
        /// The hovered image is used because a click happens while the pointer is over the button.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                _IsFilterVisible = !_IsFilterVisible;
                ManageFilterVisible();
                ManageFilterButtonImage(true);
            }
            catch
            { }
        }

        /// <summary>
        /// A click on a header (row index -1) is ignored; only SingleClick mode raises Selected
        /// here.
        /// </summary>
        private void dgGrid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_IsConnected && e.RowIndex >= 0)
                {
                    _IgnoreFindTextChanged = true;
                    _IgnoreFindTextChanged = false;

                    if (_GridSelectionMode == E_GridSelectionMode.SingleClick && _IsFindMatched)
                    {
                        OnSelected();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Only DoubleClick mode raises Selected from a double click on a data row.
        /// </summary>
        private void dgGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (_IsConnected && e.RowIndex >= 0 && _GridSelectionMode == E_GridSelectionMode.DoubleClick && _IsFindMatched)
                {
                    OnSelected();
                }
            }
            catch
            { }
        }

        /// <summary>
        /// While hovered, the button shows the action it will perform; when the pointer leaves, it
        /// shows the current filter state.
        /// </summary>
        private void btnFilter_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                ManageFilterButtonImage(true);
            }
            catch
            { }
        }

        private void btnFilter_MouseLeave(object sender, EventArgs e)
        {
            try
            {
                ManageFilterButtonImage(false);
            }
            catch
            { }
        }

        /// <summary>
        /// Marking Enter as handled keeps the grid's own Enter handling from running, so the
        /// current row stays the one reported.
        /// </summary>
        private void dgGrid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (_IsConnected && e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    if (_IsFindMatched)
                    {
                        OnSelected();
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// A header click raises the clicked column's sort priority in GridColumns and re-sorts
        /// when SetSortPriority returns a column; without GridColumns entries nothing is done here.
        /// </summary>
        private void dgGrid_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (_IsConnected && _GridColumns != null && _GridColumns.Count > 0 && e.ColumnIndex >= 0)
                {
                    hFiltredGridColumn res = _GridColumns.SetSortPriority(dgGrid.Columns[e.ColumnIndex].Name);
                    if (res != null)
                    {
                        ManageSort();
                    }
                }
            }
            catch
            {}
        }

        #endregion

        #region Other Events

        /// <summary>
        /// When the current row changes through the grid, the navigator or the keys, the row's text
        /// is copied into txtFind with the guard set, so no search starts and the copied text does
        /// not move the position again.
        /// </summary>
        private void _BindingSource_PositionChanged(object sender, EventArgs e)
        {
            try
            {
                if (!_IgnoreFindTextChanged)
                {
                    _IgnoreFindTextChanged = true;
                    try
                    {
                        // The grid row index is taken to be the binding position; the value comes
                        // from the database column of GridColumns.SortedColumn.
                        txtFind.Text = dgGrid.Rows[_BindingSource.Position].Cells[_GridColumns.SortedColumn.DatabaseName].Value.ToString();
                    }
                    catch
                    {
                        try
                        {
                            // If the sorted column cannot be read, the first visible column is
                            // used instead.
                            txtFind.Text = dgGrid.Rows[_BindingSource.Position].Cells[_FirstVisibleColumn].Value.ToString();
                        }
                        catch
                        {}
                    }
                    // A row counts as matched only when the copied text is non-empty, so an empty
                    // cell turns the find box to the not-matched colors.
                    _IsFindMatched = txtFind.Text != "";
                    ManagetxtFindColors();
                    _IgnoreFindTextChanged = false;
                }
            }
            catch
            {
                // The guard is cleared on failure too, or every later search would be skipped.
                _IgnoreFindTextChanged = false;
            }
        }

        #endregion

        #region Manage Filters

        /// <summary>
        /// Combines the two filter parts, skipping empty ones, e.g. "([A] like '*x*')" and "([A]
        /// like 'y*')" give "([A] like '*x*') and ([A] like 'y*')". Both empty sets Filter to "",
        /// which shows every row, and the row count left decides the filter box colors.
        /// </summary>
        private void ApplyFilters()
        {
            try
            {
                if (!_IgnoreFilterTextChanged)
                {
                    string filter = _FromFilterFilterString;
                    if (_FromFindFilterString != "")
                    {
                        if (filter == "")
                        {
                            filter = _FromFindFilterString;
                        }
                        else
                        {
                            filter = filter + " and " + _FromFindFilterString;
                        }
                    }
                    _BindingSource.Filter = filter;
                    _IsFilterMatched = _BindingSource.Count > 0;
                    ManagetxtFilterColors();
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Wraps a single pattern so that the list version builds the expression.
        /// </summary>
        private string GetFilterString(string pFilter)
        {
            // Create a list of values
            List<string> filters = new List<string>();
            filters.Add(pFilter);

            // Call main function
            return GetFilterString(filters);
        }

        /// <summary>
        /// Builds one OR expression over every visible grid column and every pattern, column-major,
        /// with names in brackets: columns Name and City with patterns p1 and p2 give "([Name] p1)
        /// or ([Name] p2) or ([City] p1) or ([City] p2)". No visible column gives ""; so does any
        /// exception, which then removes that filter part.
        /// </summary>
        private string GetFilterString(List<string> pFilters)
        {
            string res = "";
            try
            {
                // Parse All columns
                foreach (DataGridViewColumn dgcol in dgGrid.Columns)
                {
                    if (dgcol.Visible)
                    {
                        // Parse All Filters
                        for (int j = 0; j < pFilters.Count; j++)
                        {
                            // Add a "Or" 
                            if (res != "")
                            {
                                res += " or ";
                            }
                            // Add Column Name + Values
                            res += "([" + dgcol.Name + "] " + pFilters[j] + ")";
                        }
                    }
                }
            }
            catch
            {
                res = "";
            }
            return res;
        }

        public string GetFormattedDatabaseString(string pString)
        {
            try
            {
                // Doubling single quotes is how a quote is written inside a quoted literal in a
                // DataView filter expression. The like wildcards * and % and the brackets are put in
                // brackets, so "a*b" becomes "a[*]b" and matches itself.
                return System.Text.RegularExpressions.Regex.Replace(pString, @"[\[\]*%]", "[$0]").Replace("'", "''");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Controls Visual Management

        /// <summary>
        /// An empty find box keeps the normal colors even when nothing is matched.
        /// </summary>
        private void ManagetxtFindColors()
        {
            try
            {
                if (_IsFindMatched || (txtFind.Text == ""))
                {
                    txtFind.BackColor = _FindBackColor;
                    txtFind.ForeColor = _FindForeColor;
                }
                else
                {
                    txtFind.BackColor = _NotMatchedBackcolor;
                    txtFind.ForeColor = _NotMatchedForeColor;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// An empty filter box keeps the normal colors even when the filter left no rows.
        /// </summary>
        private void ManagetxtFilterColors()
        {
            try
            {
                if (_IsFilterMatched || (txtFilter.Text == ""))
                {
                    txtFilter.BackColor = _FilterBackColor;
                    txtFilter.ForeColor = _FilterForeColor;
                }
                else
                {
                    txtFilter.BackColor = _NotMatchedBackcolor;
                    txtFilter.ForeColor = _NotMatchedForeColor;
                }
            }
            catch
            { }
        }

        #endregion

        #region Find text Management

        /// <summary>
        /// Searches the typed text and completes it with the matched cell text. The columns are
        /// tried in GridColumns priority order, or the grid's sorted column first then the other
        /// visible columns. The first column is tried for a prefix, then for a word start; then
        /// every other column for a prefix, and only then every other column for a word start.
        /// </summary>
        private void FindAutoCompleteText()
        {
            try
            {
                // Runs only for non-empty text that was not written by the control itself; empty
                // text is handled by the else branch.
                if (!_IgnoreFindTextChanged && (txtFind.Text != ""))
                {
                    this._IsFindMatched = false;
                    // Set before the text and the position are changed below, so the TextChanged
                    // and PositionChanged events they raise are skipped.
                    this._IgnoreFindTextChanged = true;

                    FindWordResult res = new FindWordResult();

                    // Get Columns to search
                    List<string> lstCol = new List<string>();
                    // Search with GridColumn columns priority if defined
                    if (_GridColumns != null && _GridColumns.Count > 0)
                    {
                        // Hidden GridColumns entries are never searched.
                        List<hFiltredGridColumn> lst = _GridColumns.GetSortedByPriorityList();
                        for (int i = 0; i < lst.Count; i++)
                        {
                            if (lst[i].Visible)
                            {
                                lstCol.Add(lst[i].DatabaseName);
                            }
                        }
                    }
                    // Search in Displayed columns
                    else
                    {
                        // Define sorted column
                        int SortedColumn = -1;
                        // The grid's sorted column is searched first so the hit follows the
                        // visible order.
                        if (dgGrid.SortedColumn != null)
                        {
                            SortedColumn = dgGrid.SortedColumn.Index;
                            lstCol.Add(dgGrid.SortedColumn.Name);
                        }

                        // Find in other columns
                        for (int i = 0; i < dgGrid.Columns.Count; i++)
                        {
                            if (i != SortedColumn && dgGrid.Columns[i].Visible)
                            {
                                lstCol.Add(dgGrid.Columns[i].Name);
                            }
                        }
                    }

                    // Without any column to search, res keeps its not-found value and only the
                    // colors are updated.
                    if (lstCol.Count > 0)
                    {
                        // Try a first SELECT filter for all our columns
                        if (_FindType == E_FindType.StartWithFilter)
                        {
                            List<string> pFilters = new List<string>();
                            // StartWithFilter first hides rows where no visible column starts with
                            // the text or contains it right after a separator: "ab" gives like
                            // 'ab*', then like '* ab*', like '*-ab*' and so on. The search below
                            // then scans only the rows left.
                            pFilters.Add("like '" + GetFormattedDatabaseString(txtFind.Text) + "*'");
                            for (int i = 0; i < _WordSeparator.Count; i++)
                            {
                                pFilters.Add("like '*" + GetFormattedDatabaseString(_WordSeparator[i] + txtFind.Text) + "*'");
                            }
                            _FromFindFilterString = GetFilterString(pFilters);
                            ApplyFilters();
                        }

                        // first try with start match
                        res = FindFirstWord(txtFind.Text, lstCol[0]);
                        // Falls back to a match after a word separator in the same column unless
                        // FindOnlyIfFirstWord is set.
                        if ((res.Pos < 0) && !FindOnlyIfFirstWord)
                        {
                            res = FindOtherCompleteWord(txtFind.Text, lstCol[0]);
                        }

                        // If not found, try other columns
                        if (res.Pos < 0)
                        {
                            // Every other column is tried for a prefix before any of them is tried
                            // for a word start.
                            for (int i = 1; (i < lstCol.Count) && (res.Pos < 0); i++)
                            {
                                res = FindFirstWord(txtFind.Text, lstCol[i]);
                            }

                            // If not found, try other columns
                            if (res.Pos < 0)
                            {
                                for (int i = 1; (i < lstCol.Count) && (res.Pos < 0); i++)
                                {
                                    if ((res.Pos < 0) && !FindOnlyIfFirstWord)
                                    {
                                        res = FindOtherCompleteWord(txtFind.Text, lstCol[i]);
                                    }
                                }
                            }
                        }
                    }

                    // Select found element
                    if (res.Pos >= 0)
                    {
                        // The caret position equals the typed length. For typed "par" (caret 3)
                        // and the cell text "Paris", the box shows "Paris" with "is" selected from
                        // 3 over 2 characters, so the next keystroke replaces the completion. The
                        // casing of the cell text replaces the typed casing.
                        this._IsFindMatched = true;
                        int p = txtFind.SelectionStart;
                        // The position is set while the guard is on, so PositionChanged does not
                        // overwrite the completion; the row is also scrolled to the top of the
                        // grid.
                        _BindingSource.Position = res.Pos;
                        this.dgGrid.FirstDisplayedScrollingRowIndex = res.Pos;
                        txtFind.Text = res.CompleteText;
                        txtFind.Select(p, txtFind.Text.Length - p);
                    }

                    // Colors and guard are reset whether or not a row was found.
                    ManagetxtFindColors();
                    this._IgnoreFindTextChanged = false;
                }
                else if (!_IgnoreFindTextChanged && (txtFind.Text == "") && _FindType == E_FindType.StartWithFilter 
                    && _FromFindFilterString != "")
                {
                    // Clearing the find box in StartWithFilter mode drops the find-box filter, so
                    // the rows limited only by the filter box return.
                    _FromFindFilterString = "";
                    ApplyFilters();
                }
            }
            catch
            {
                // The guard is cleared on failure so later typing still searches.
                this._IgnoreFindTextChanged = false;
            }
        }

        /// <summary>
        /// Returns the first row, in the grid's current order and filter, whose cell in the given
        /// column starts with the text, compared ordinally and ignoring case. A result with Pos
        /// below zero means not found; any exception, such as a null cell value or an unknown
        /// column, also gives not found.
        /// </summary>
        private FindWordResult FindFirstWord(string pFindText, string pColumnName)
        {
            FindWordResult res = new FindWordResult();
            try
            {
                // Parse All rows
                for (int i = 0; (i < dgGrid.RowCount) && res.Pos < 0; i++)
                {
                    if (dgGrid[pColumnName, i].Value.ToString().StartsWith(pFindText, StringComparison.OrdinalIgnoreCase))
                    {
                        res.Pos = i;
                        res.CompleteText = dgGrid[pColumnName, i].Value.ToString();
                    }
                }
            }
            catch
            {
                res = new FindWordResult();
            }
            return res;
        }

        /// <summary>
        /// Returns the first row whose cell contains the text, ignoring case, at a place after the
        /// first character where the preceding character is a word separator; the completion is the
        /// cell text from the match to the end.
        /// </summary>
        private FindWordResult FindOtherCompleteWord(string pFindText, string pColumnName)
        {
            FindWordResult res = new FindWordResult();
            try
            {
                // Parse All rows
                for (int i = 0; (i < dgGrid.RowCount) && res.Pos < 0; i++)
                {
                    // Only the first occurrence in each cell is tested; position 0 is left out
                    // because prefix matches belong to FindFirstWord.
                    int pos = dgGrid[pColumnName, i].Value.ToString().IndexOf(pFindText, StringComparison.OrdinalIgnoreCase);
                    if (pos > 0)
                    {
                        // For "Saint-Paul" and "paul", the match is at 6, the character before it
                        // is '-', and the completion is "Paul".
                        char precChar = dgGrid[pColumnName, i].Value.ToString()[pos - 1];
                        if (_WordSeparator.IndexOf(precChar) >= 0)
                        {
                            res.Pos = i;
                            res.CompleteText = dgGrid[pColumnName, i].Value.ToString().Substring(pos, dgGrid[pColumnName, i].Value.ToString().Length - pos);
                        }
                    }
                }
            }
            catch
            {
                res = new FindWordResult();
            }
            return res;
        }

        #endregion

        #region Filter Visible Management

        /// <summary>
        /// Splits the width left of the button between the two text boxes. At width 393 with a
        /// 24-pixel button, 371 pixels are available: with the filter shown, txtFilter gets 185 and
        /// txtFind 186, and txtFilter starts at 186; with it hidden, txtFind takes all 371.
        /// </summary>
        private void ManageFilterVisible()
        {
            try
            {
                int spacerWidth = 2;
                if (_IsFilterVisible)
                {
                    txtFilter.Visible = true;
                    txtFilter.Width = (this.Width - btnFilter.Width + spacerWidth) / 2;
                    txtFind.Width = (this.Width - btnFilter.Width + spacerWidth) - txtFilter.Width;
                    txtFilter.Left = txtFind.Width;
                    txtFilter.BringToFront();
                }
                else
                {
                    txtFilter.Visible = false;
                    txtFind.Width = this.Width - btnFilter.Width + spacerWidth;
                    this.txtFind.BringToFront();
                }
            }
            catch
            { }
        }
        /// <summary>
        /// pIn is true while the pointer is over the button: then the image shows the action a
        /// click would perform, otherwise it shows whether the filter is shown.
        /// </summary>
        private void ManageFilterButtonImage(bool pIn)
        {
            try
            {
                if (pIn)
                {
                    if (_IsFilterVisible)
                    {
                        btnFilter.BackgroundImage = _FilterButtonRemoveFiterImage;
                    }
                    else
                    {
                        btnFilter.BackgroundImage = _FilterButtonShowFilterImage;
                    }
                }
                else
                {
                    if (_IsFilterVisible)
                    {
                        btnFilter.BackgroundImage = _FilterButtonFiltredImage;

                    }
                    else
                    {
                        btnFilter.BackgroundImage = _FilterButtonNormalImage;
                    }
                }
            }
            catch
            { }
        }

        #endregion

        #region Connection / DisConencction

        /// <summary>
        /// Needs both the connection string and the table name. It opens a connection of the chosen
        /// provider and builds an adapter for GetSelectString's query on it, leaving the connection
        /// open for Connect. It returns false for an unknown type or any failure.
        /// </summary>
        private bool OpenDbConnection()
        {
            bool res = false;
            try
            {
                // Check Connection string and table name
                if ((_ConnectionString != "") && (_TableName != ""))
                {
                    // Choose right connection type
                    switch (_ConnectionType)
                    {
                        case E_ConnectionType.OleDb:
                            _DbConnection = new System.Data.OleDb.OleDbConnection(_ConnectionString);
                            _DbConnection.Open();
                            _DataAdapter = new System.Data.OleDb.OleDbDataAdapter(GetSelectString(), (System.Data.OleDb.OleDbConnection)_DbConnection);
                            res = true;
                            break;
                        case E_ConnectionType.SQLite:
                            _DbConnection = new Finisar.SQLite.SQLiteConnection(_ConnectionString);
                            _DbConnection.Open();
                            _DataAdapter = new Finisar.SQLite.SQLiteDataAdapter(GetSelectString(), (Finisar.SQLite.SQLiteConnection)_DbConnection);
                            res = true;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch
            {
                res =  false;
            }
            return res;
        }

        /// <summary>
        /// "Customers" gives "Select * from [Customers]", while "select id from t" contains both
        /// keywords and is used as it is; an empty name gives "".
        /// </summary>
        private string GetSelectString()
        {
            string res = "";
            try
            {
                if (_TableName != "")
                {
                    if (_TableName.ToUpper().Contains("SELECT ") & _TableName.ToUpper().Contains(" FROM "))
                    {
                        res = _TableName;
                    }
                    else
                    {
                        res = "Select * from [" + _TableName + "]";
                    }
                }
            }
            catch
            {
                res = "";
            }

            return res;
        }

        /// <summary>
        /// ConnectionString, TableName, ConnectionType and GridColumns must be set first; the
        /// column settings are applied only here. It drops the previous binding's handler, fills,
        /// binds, closes the connection, applies columns and sort, and returns true only when all
        /// of these succeed.
        /// </summary>
        public bool Connect()
        {
            bool res = false;
            try
            {
                // Disconnect if already connected
                try
                {
                    Disconnect();
                }
                catch
                {
                }

                // Open connection
                if (OpenDbConnection())
                {
                    // fill the dataset
                    _DataSet = new DataSet();
                    _DataTable = new DataTable();

                    _DataSet.Reset();
                    // The adapter puts the query result in the first table of the new DataSet;
                    // only that table is bound.
                    _DataAdapter.Fill(_DataSet);
                    _DataTable = _DataSet.Tables[0];
                    _BindingSource = new BindingSource(_DataTable, "");
                    // The handler is attached to each new binding source; Disconnect detaches it
                    // from the current one.
                    _BindingSource.PositionChanged += new EventHandler(_BindingSource_PositionChanged);
                    this.bnNavigator.BindingSource = _BindingSource;

                    dgGrid.DataSource = _BindingSource;

                    // Close connection
                    _DbConnection.Close();

                    // Apply columns parameters
                    this._FirstVisibleColumn = -1;
                    if (this._GridColumns != null && this._GridColumns.Count > 0)
                    {
                        // User column reordering is turned off while GridColumns defines the
                        // columns.
                        this.dgGrid.AllowUserToOrderColumns = false;
                        for (int i = 0; i < dgGrid.Columns.Count; i++)
                        {
                            DataGridViewColumn c = dgGrid.Columns[i];
                            try
                            {
                                // A grid column without a GridColumns entry ends up hidden, either
                                // through the exception or through a null entry.
                                hFiltredGridColumn dgCol = _GridColumns[c.Name];
                                c.Visible = dgCol.Visible;
                                if (dgCol.Visible)
                                {
                                    c.HeaderText = dgCol.DisplayName;
                                    if (_FirstVisibleColumn < 0)
                                    {
                                        _FirstVisibleColumn = i;
                                    }
                                }
                            }
                            catch
                            {
                                c.Visible = false;
                            }
                        }
                    }
                    else
                    {
                        dgGrid.AllowUserToOrderColumns = true;
                    }

                    // Falls back to column 0 when GridColumns left nothing visible or was not
                    // used.
                    if (_FirstVisibleColumn < 0 && dgGrid.Columns.Count > 0)
                    {
                        _FirstVisibleColumn = 0;
                    }

                    // Manage sort
                    ManageSort();

                    // Managed connected
                    _IsConnected = true;
                    res = true;
                }
            }
            catch
            {
                // Closes the connection that a failed query left open.
                if (_DbConnection != null)
                {
                    _DbConnection.Close();
                }
                res =  false;
            }
            return res;
        }

        /// <summary>
        /// Applies the GridColumns sort string to the binding source and copies each column's sort
        /// order to its header glyph; columns without an entry show no glyph. Without GridColumns
        /// entries it does nothing.
        /// </summary>
        public void ManageSort()
        {
            try
            {
                if (this._GridColumns != null && this._GridColumns.Count > 0)
                {
                    this._BindingSource.Sort = _GridColumns.GetSortString();
                    for (int i = 0; i < dgGrid.Columns.Count; i++)
                    {
                        try
                        {
                            dgGrid.Columns[i].HeaderCell.SortGlyphDirection = _GridColumns[dgGrid.Columns[i].Name].SortOrder;
                        }
                        catch
                        {
                            dgGrid.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.None;
                        }
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Detaches the position handler from the current binding source and clears the connected
        /// flag; it returns true even when it was not connected.
        /// </summary>
        public bool Disconnect()
        {
            bool res = false;
            try
            {
                if (_IsConnected)
                {
                    try
                    {
                        if (_BindingSource != null)
                        {
                            // A new delegate for the same method on the same instance removes the
                            // one attached by Connect, since delegates compare by target and
                            // method.
                            _BindingSource.PositionChanged -= new EventHandler(_BindingSource_PositionChanged);
                        }
                    }
                    catch
                    {
                    }
                }
                _IsConnected = false;
                res = true;
            }
            catch
            {
                res = false;
            }
            return res;
        }

        #endregion

        #region Selected Event

        /// <summary>
        /// Raised with the values of the current row when the user confirms a selection.
        /// </summary>
        public event hFiltredGridSelectedEventHendler Selected; 

        /// <summary>
        /// Passes the prepared arguments to the subscribers, if there are any.
        /// </summary>
        protected virtual void OnSelected(hFiltredGridSelectedEventArgs pArgs)
        {
            if (Selected != null)
            {
                Selected(this, pArgs);
            }
        }

        /// <summary>
        /// Builds the values of the current binding row and raises Selected; nothing happens before
        /// Connect or with no current row.
        /// </summary>
        protected virtual void OnSelected()
        {
            try
            {
                if (_IsConnected && _BindingSource.Position >= 0)
                {
                    hFiltredGridSelectedEventArgs args = new hFiltredGridSelectedEventArgs();

                    // Build columns list
                    if (this._GridColumns != null && this._GridColumns.Count > 0)
                    {
                        // Set values list
                        args.Values = this._GridColumns;

                        // args.Values is the GridColumns collection itself, so the visible entries
                        // get the current row's values in place and the hidden entries keep what
                        // they held before.
                        for (int i = 0; i < this._GridColumns.Count; i++)
                        {
                            if (this._GridColumns[i].Visible)
                            {
                                try
                                {
                                    this._GridColumns[i].Value = dgGrid[this._GridColumns[i].DatabaseName, _BindingSource.Position].Value;
                                }
                                catch
                                {}
                            }
                        }
                    }
                    // Build list from displayed columns
                    else
                    {
                        // Set values list
                        args.Values = new hFiltredGridColumns();

                        for (int i = 0; i < dgGrid.Columns.Count; i++)
                        {
                            try
                            {
                                // Without GridColumns a new collection is built from every grid
                                // column, hidden ones included, with their current header text.
                                args.Values.Add(new hFiltredGridColumn(dgGrid.Columns[i].Name, dgGrid.Columns[i].HeaderText, dgGrid.Columns[i].Visible));
                                args.Values[args.Values.Count - 1].Value = dgGrid[dgGrid.Columns[i].Name, _BindingSource.Position].Value;
                            }
                            catch
                            {}
                        }
                    }

                    // Raise Selected Event
                    OnSelected(args);
                }
            }
            catch
            {}
        }

        #endregion

        #region Windows designer generated code

        private System.Windows.Forms.TextBox txtFind;
        private DataGridView dgGrid;
        private System.Windows.Forms.TextBox txtFilter;
        private System.Windows.Forms.Button btnFilter;

        private System.ComponentModel.IContainer components;
        private BindingNavigator bnNavigator;
        private ToolStripLabel bindingNavigatorCountItem;
        private ToolStripButton bindingNavigatorMoveFirstItem;
        private ToolStripButton bindingNavigatorMovePreviousItem;
        private ToolStripSeparator bindingNavigatorSeparator;
        private ToolStripTextBox bindingNavigatorPositionItem;
        private ToolStripButton bindingNavigatorMoveNextItem;
        private ToolStripButton bindingNavigatorMoveLastItem;
        private ToolStripSeparator bindingNavigatorSeparator2;
        /// <summary>
        /// Disposes the designer's component container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the find box at the top left, the filter box at the top right under it in
        /// z-order, the button to their right, the grid below and the navigator at the bottom. The
        /// navigator has no add or delete item, and its count label shows the total with the "/
        /// {0}" format.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(hFiltredGrid));
            this.txtFind = new System.Windows.Forms.TextBox();
            this.dgGrid = new System.Windows.Forms.DataGridView();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.bnNavigator = new System.Windows.Forms.BindingNavigator(this.components);
            this.bindingNavigatorCountItem = new System.Windows.Forms.ToolStripLabel();
            this.bindingNavigatorMoveFirstItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMovePreviousItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.bindingNavigatorPositionItem = new System.Windows.Forms.ToolStripTextBox();
            this.bindingNavigatorMoveNextItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorMoveLastItem = new System.Windows.Forms.ToolStripButton();
            this.bindingNavigatorSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnNavigator)).BeginInit();
            this.bnNavigator.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFind
            // 
            this.txtFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFind.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtFind.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFind.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtFind.Location = new System.Drawing.Point(0, 0);
            this.txtFind.Name = "txtFind";
            this.txtFind.Size = new System.Drawing.Size(371, 22);
            this.txtFind.TabIndex = 1;
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            this.txtFind.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyUp);
            this.txtFind.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFind_KeyPress);
            // 
            // dgGrid
            // 
            this.dgGrid.AllowUserToAddRows = false;
            this.dgGrid.AllowUserToDeleteRows = false;
            this.dgGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGrid.Location = new System.Drawing.Point(0, 21);
            this.dgGrid.MultiSelect = false;
            this.dgGrid.Name = "dgGrid";
            this.dgGrid.ReadOnly = true;
            this.dgGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgGrid.Size = new System.Drawing.Size(393, 327);
            this.dgGrid.TabIndex = 3;
            this.dgGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellDoubleClick);
            this.dgGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgGrid_ColumnHeaderMouseClick);
            this.dgGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGrid_CellClick);
            this.dgGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgGrid_KeyDown);
            // 
            // txtFilter
            // 
            this.txtFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFilter.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtFilter.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilter.ForeColor = System.Drawing.Color.DodgerBlue;
            this.txtFilter.Location = new System.Drawing.Point(237, 0);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(134, 22);
            this.txtFilter.TabIndex = 0;
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged);
            this.txtFilter.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyUp);
            this.txtFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilter_KeyPress);
            // 
            // btnFilter
            // 
            this.btnFilter.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFilter.BackgroundImage = global::HERO_Controls.Properties.Resources.Search;
            this.btnFilter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnFilter.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFilter.Location = new System.Drawing.Point(370, -1);
            this.btnFilter.Margin = new System.Windows.Forms.Padding(0);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(24, 24);
            this.btnFilter.TabIndex = 2;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.MouseLeave += new System.EventHandler(this.btnFilter_MouseLeave);
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            this.btnFilter.MouseEnter += new System.EventHandler(this.btnFilter_MouseEnter);
            // 
            // bnNavigator
            // 
            this.bnNavigator.AddNewItem = null;
            this.bnNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bnNavigator.AutoSize = false;
            this.bnNavigator.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bnNavigator.CountItem = this.bindingNavigatorCountItem;
            this.bnNavigator.CountItemFormat = "/ {0}";
            this.bnNavigator.DeleteItem = null;
            this.bnNavigator.Dock = System.Windows.Forms.DockStyle.None;
            this.bnNavigator.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnNavigator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.bnNavigator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.bindingNavigatorMoveFirstItem,
            this.bindingNavigatorMovePreviousItem,
            this.bindingNavigatorSeparator,
            this.bindingNavigatorPositionItem,
            this.bindingNavigatorMoveNextItem,
            this.bindingNavigatorMoveLastItem,
            this.bindingNavigatorSeparator2,
            this.bindingNavigatorCountItem});
            this.bnNavigator.Location = new System.Drawing.Point(0, 348);
            this.bnNavigator.MoveFirstItem = this.bindingNavigatorMoveFirstItem;
            this.bnNavigator.MoveLastItem = this.bindingNavigatorMoveLastItem;
            this.bnNavigator.MoveNextItem = this.bindingNavigatorMoveNextItem;
            this.bnNavigator.MovePreviousItem = this.bindingNavigatorMovePreviousItem;
            this.bnNavigator.Name = "bnNavigator";
            this.bnNavigator.PositionItem = this.bindingNavigatorPositionItem;
            this.bnNavigator.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.bnNavigator.Size = new System.Drawing.Size(393, 25);
            this.bnNavigator.TabIndex = 4;
            this.bnNavigator.Text = "bindingNavigator1";
            // 
            // bindingNavigatorCountItem
            // 
            this.bindingNavigatorCountItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bindingNavigatorCountItem.ForeColor = System.Drawing.Color.DodgerBlue;
            this.bindingNavigatorCountItem.Name = "bindingNavigatorCountItem";
            this.bindingNavigatorCountItem.Size = new System.Drawing.Size(37, 22);
            this.bindingNavigatorCountItem.Text = "/ {0}";
            this.bindingNavigatorCountItem.ToolTipText = "Total number of items";
            // 
            // bindingNavigatorMoveFirstItem
            // 
            this.bindingNavigatorMoveFirstItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveFirstItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveFirstItem.Image")));
            this.bindingNavigatorMoveFirstItem.Name = "bindingNavigatorMoveFirstItem";
            this.bindingNavigatorMoveFirstItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveFirstItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveFirstItem.Text = "Move first";
            // 
            // bindingNavigatorMovePreviousItem
            // 
            this.bindingNavigatorMovePreviousItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMovePreviousItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMovePreviousItem.Image")));
            this.bindingNavigatorMovePreviousItem.Name = "bindingNavigatorMovePreviousItem";
            this.bindingNavigatorMovePreviousItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMovePreviousItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMovePreviousItem.Text = "Move previous";
            // 
            // bindingNavigatorSeparator
            // 
            this.bindingNavigatorSeparator.Name = "bindingNavigatorSeparator";
            this.bindingNavigatorSeparator.Size = new System.Drawing.Size(6, 25);
            // 
            // bindingNavigatorPositionItem
            // 
            this.bindingNavigatorPositionItem.AccessibleName = "Position";
            this.bindingNavigatorPositionItem.BackColor = System.Drawing.Color.WhiteSmoke;
            this.bindingNavigatorPositionItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bindingNavigatorPositionItem.ForeColor = System.Drawing.Color.DodgerBlue;
            this.bindingNavigatorPositionItem.Name = "bindingNavigatorPositionItem";
            this.bindingNavigatorPositionItem.Size = new System.Drawing.Size(100, 25);
            this.bindingNavigatorPositionItem.Text = "0";
            this.bindingNavigatorPositionItem.ToolTipText = "Current position";
            // 
            // bindingNavigatorMoveNextItem
            // 
            this.bindingNavigatorMoveNextItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bindingNavigatorMoveNextItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveNextItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveNextItem.Image")));
            this.bindingNavigatorMoveNextItem.Name = "bindingNavigatorMoveNextItem";
            this.bindingNavigatorMoveNextItem.RightToLeftAutoMirrorImage = true;
            this.bindingNavigatorMoveNextItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveNextItem.Text = "Move next";
            // 
            // bindingNavigatorMoveLastItem
            // 
            this.bindingNavigatorMoveLastItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bindingNavigatorMoveLastItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.bindingNavigatorMoveLastItem.Image = ((System.Drawing.Image)(resources.GetObject("bindingNavigatorMoveLastItem.Image")));
            this.bindingNavigatorMoveLastItem.Name = "bindingNavigatorMoveLastItem";
            this.bindingNavigatorMoveLastItem.Size = new System.Drawing.Size(23, 22);
            this.bindingNavigatorMoveLastItem.Text = "Move last";
            // 
            // bindingNavigatorSeparator2
            // 
            this.bindingNavigatorSeparator2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.bindingNavigatorSeparator2.Name = "bindingNavigatorSeparator2";
            this.bindingNavigatorSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // hFiltredGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DodgerBlue;
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.txtFind);
            this.Controls.Add(this.dgGrid);
            this.Controls.Add(this.bnNavigator);
            this.Controls.Add(this.btnFilter);
            this.Name = "hFiltredGrid";
            this.Size = new System.Drawing.Size(393, 373);
            ((System.ComponentModel.ISupportInitialize)(this.dgGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bnNavigator)).EndInit();
            this.bnNavigator.ResumeLayout(false);
            this.bnNavigator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region My Enumerators

        /// <summary>
        /// Chooses the provider classes OpenDbConnection creates; any other value makes it return
        /// false.
        /// </summary>
        public enum E_ConnectionType : int
        {
            OleDb = 0,
            SQLite = 1
        }

        /// <summary>
        /// Decides whether a single click or a double click on a data row raises Selected.
        /// </summary>
        public enum E_GridSelectionMode : int
        {
            SingleClick = 0,
            DoubleClick = 1
        }

        /// <summary>
        /// FindFirst only moves to the matching row; StartWithFilter also hides the rows that do
        /// not start with the text or contain it after a word separator.
        /// </summary>
        public enum E_FindType : int
        {
            FindFirst = 0,
            StartWithFilter = 1
        }

        /// <summary>
        /// What Enter does in the find box when its text matches nothing: move the text to the
        /// filter box, show a message and clear the box, or keep the text as it is.
        /// </summary>
        public enum E_NotMatchedManagement : int
        {
            GoToFilter = 0,
            ShowNotMatchedMessage = 1,
            Nothing = 2
        }

        #endregion

    }
}
