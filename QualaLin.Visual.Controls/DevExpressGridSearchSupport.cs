/*
 * Searches a banded grid's rows for text, starting at the focused row and wrapping to the top. It
 * recurses into each master row's detail view through a child instance that points back to its
 * parent. Initialize must run before FindNextMatch: it snapshots the options, visible columns and
 * row count, expands all groups and records the starting handle. FindNextMatch loops until a full
 * cycle or a cancel, and at each match it focuses the row, walking up the parent chain, then asks
 * ISearch whether to go on. A cancel set on a detail instance reaches every ancestor, and detail
 * match counts are added into the parent's total.
 */
using static QualaLin.NonVisual.Support.AppController;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace QualaLin.Visual.Controls
{
    public class DevExpressGridSearchSupport
    {
        /// <summary>
        /// Initialize sets this state and DoFindNextMatch advances it; _detailSearchSupport and
        /// _parentSearchSupport link instances across master and detail levels, and the parent is
        /// null at the top level.
        /// </summary>
        private DevExpressGridLayoutAdapter _adapter;
        private BandedGridView _gridView;
        private BandedGridView _detailView;
        private BandedGridColumn[] _visibleGridColumns;
        private int _invalidRowHandle;
        private int _lastSearchedHandle;
        private int _startingHandle;
        private int _currentHandle;
        private int _matchCount;
        /// <summary>
        /// These two fields bound the walk: once more rows have been stepped over than the grid had
        /// data rows at Initialize, the search counts as cycled.
        /// </summary>
        private int _searchedRowCount;
        private int _rowCount;
        private int _nextRowHandle;
        private bool _isCycledThroughAllRows;
        private bool _isUserCancelledSearch;
        private bool _matchFound;
        private string _searchField;
        private string _searchText;
        private string _searchTextLowercase;
        private bool _isCaseSensitive;
        private bool _isExactMatch;
        private bool _isReportWarnings;
        private ISearch _iSearch;
        private DevExpressGridSearchSupport _detailSearchSupport;
        private DevExpressGridSearchSupport _parentSearchSupport;
        /// <summary>
        /// These hold the view settings captured before a detail view is switched to multi-select
        /// to show a match, and RestoreDetailViewProperties puts them back.
        /// </summary>
        private bool _detailViewIsMultiSelect;
        private string _detailViewSelectedRowStyleName;

        /// <summary>
        /// aSearchText must not be null, since it is lower-cased at once. Calling this again on the
        /// same instance resets the match count, the searched-row count and the found and cycled
        /// flags, but not the cancel flag.
        /// </summary>
        public void Initialize(DevExpressGridLayoutAdapter aAdapter, BandedGridView aGridView, string aSearchText, string aSearchField,
            bool aIsCaseSensitive, bool aIsExactMatch, bool aIsReportWarnings, ISearch aSearch, DevExpressGridSearchSupport aParentSearchSupport)
        {
            _adapter = aAdapter;
            _searchField = aSearchField;
            _searchText = aSearchText;
            // The text is lower-cased once here, so case-insensitive comparisons only have to
            // lower-case the cell text.
            _searchTextLowercase = aSearchText.ToLower();
            _isCaseSensitive = aIsCaseSensitive;
            _isExactMatch = aIsExactMatch;
            _isReportWarnings = aIsReportWarnings;
            _gridView = aGridView;
            _visibleGridColumns = aAdapter.GetVisibleColumns(_gridView);
            _rowCount = _gridView.DataRowCount;
            _iSearch = aSearch;
            _parentSearchSupport = aParentSearchSupport;
            _invalidRowHandle = GridControl.InvalidRowHandle;
            _lastSearchedHandle = GridControl.InvalidRowHandle;

            // Groups are expanded first so that their data rows can be reached through
            // GetNextVisibleRow.
            _gridView.ExpandAllGroups();
            if (_gridView.FocusedRowHandle < 0) // Typically on first find
                MoveToNextRowHandle();

            _matchCount = _searchedRowCount = 0;
            _isCycledThroughAllRows = _matchFound = false;
            // MoveToNextRowHandle compares against the starting handle to detect that the walk has
            // come back round.
            _startingHandle = _currentHandle = _gridView.FocusedRowHandle;
        }
  
        /// <summary>
        /// This is the entry point after Initialize. With warnings on and no data rows it only
        /// warns; otherwise it searches and, unless the user cancelled, reports the outcome.
        /// </summary>
        public void FindNextMatch()
        {
            if (_rowCount <= 0 && _isReportWarnings)
                MessageBox.ShowWarning("There is nothing to find.");
            else
            {
                OptimizeCaseSensitivity();
                DoFindNextMatch();
                if (_isReportWarnings && ! _isUserCancelledSearch)
                    CheckMatchFoundStatus();
            }
        }

        /// <summary>
        /// When the text has no letters whose case differs, a case-sensitive comparison gives the
        /// same answer and skips lower-casing each cell. For example, "123-45" lower- and
        /// upper-cases to itself, so it is switched, while "ab" (upper "AB") stays insensitive.
        /// </summary>
        private void OptimizeCaseSensitivity()
        {
            if (!_isCaseSensitive && _searchText.ToLower().Equals(_searchText.ToUpper()))
                _isCaseSensitive = true;
        }

        /// <summary>
        /// Each pass handles the current row, then its detail rows, then steps on. A match the user
        /// agrees to continue past is cleared so the loop goes on, which lets one call visit every
        /// match in turn; the loop ends on a full cycle or a cancel.
        /// </summary>
        private void DoFindNextMatch()
        {
            while (!_isCycledThroughAllRows && ! _matchFound && ! _isUserCancelledSearch)
            {
                // Group rows have no cells to test, so they are expanded instead, which brings
                // their children into the walk.
                if (_gridView.IsGroupRow(_currentHandle))
                    _gridView.SetRowExpanded(_currentHandle, true);
                else
                    SearchForTextAtCurrentRowHandle();
                
                if (_matchFound)
                {
                    if (!IsContinueSearching())
                        return;
                    _matchFound = false;
                }

                // A non-empty master row has detail rows, and a child instance searches them
                // before moving on. A cancel made inside that search reaches this level through
                // the IsUserCancelledSearch setter.
                if (! _gridView.IsMasterRowEmpty(_currentHandle))
                {
                    SearchMasterDetailAtCurrentRowHandle();
                    if (IsUserCancelledSearch)
                        return;
                }

                MoveToNextRowHandle();
            }
        }

        /// <summary>
        /// The match is focused before ISearch is asked, so the user sees the row being offered; a
        /// false answer becomes a cancel that also flags every parent.
        /// </summary>
        private bool IsContinueSearching()
        {
            SetFocusToCurrentRowHandle();
            IsUserCancelledSearch = ! _iSearch.IsContinue();
            return ! _isUserCancelledSearch;
        }

        /// <summary>
        /// Parents focus their own row first, top-down, so the master row holding a detail match is
        /// focused and visible before the detail row is. Clearing the selection before SelectRow
        /// leaves the match as the only selected row in this view.
        /// </summary>
        public void SetFocusToCurrentRowHandle()
        {
            if (_parentSearchSupport != null)
            {
                _parentSearchSupport.SetFocusToCurrentRowHandle();
                AdjustDetailViewForSelection();
            }
            _gridView.ClearSelection();
            _gridView.FocusedRowHandle = _currentHandle;
            _gridView.SelectRow(_currentHandle);
            _gridView.MakeRowVisible(_currentHandle, true);
        }

        /// <summary>
        /// This runs only on instances that have a parent. It saves the view's settings, then turns
        /// on multi-select and maps the HideSelectionRow style to the SelectedRow style.
        /// </summary>
        private void AdjustDetailViewForSelection()
        {
            SaveDetailViewProperties();
            _gridView.OptionsSelection.MultiSelect = true;
            _gridView.ViewStyles["HideSelectionRow"] = "SelectedRow";
        }

        private void SaveDetailViewProperties()
        {
            _detailViewIsMultiSelect = _gridView.OptionsSelection.MultiSelect;
            _detailViewSelectedRowStyleName = _gridView.ViewStyles["HideSelectionRow"];
        }

        /// <summary>
        /// This puts back whatever the latest SaveDetailViewProperties call captured.
        /// </summary>
        private void RestoreDetailViewProperties()
        {
            _gridView.OptionsSelection.MultiSelect = _detailViewIsMultiSelect;
            _gridView.ViewStyles["HideSelectionRow"] = _detailViewSelectedRowStyleName;
        }

        /// <summary>
        /// No current match after the loop means a full cycle ran. Zero matches overall gives "not
        /// found"; otherwise the earlier matches were already offered and the search is over.
        /// </summary>
        private void CheckMatchFoundStatus()
        {
            if (! _matchFound)
                if (_matchCount == 0)
                    MessageBox.ShowInformation("The specified text was not found.");
                else
                    MessageBox.ShowInformation("End of search.");
        }

        public int MatchCount
        {
            get { return _matchCount; }
        }

        public bool MatchFound
        {
            get { return _matchFound; }
        }

        /// <summary>
        /// Setting this to true climbs the parent chain so every enclosing loop stops as well.
        /// Nothing here or in Initialize sets it back to false.
        /// </summary>
        public bool IsUserCancelledSearch
        {
            get { return _isUserCancelledSearch; }
            set
            {
                _isUserCancelledSearch = value;
                if (_isUserCancelledSearch &&  _parentSearchSupport != null)
                    _parentSearchSupport.IsUserCancelledSearch = true;
            }
        }

        /// <summary>
        /// The instance is created lazily and reused for every master row of this view; Initialize
        /// retargets it at each detail view.
        /// </summary>
        private DevExpressGridSearchSupport DetailSearchSupport
        {
            get { return _detailSearchSupport ?? (_detailSearchSupport = new DevExpressGridSearchSupport()); }
        }

        /// <summary>
        /// This opens a collapsed master row to reach its first detail view (relation 0), searches
        /// it with warnings off and this instance as parent, and adds its matches to this total. A
        /// row opened here with no detail matches is collapsed again; if there were matches, the
        /// detail view's saved settings are restored. The cast skips detail views that are not
        /// banded.
        /// </summary>
        private void SearchMasterDetailAtCurrentRowHandle()
        {
            bool expanded = false;
            if (! _gridView.GetMasterRowExpanded(_currentHandle))
            {
                _gridView.SetMasterRowExpanded(_currentHandle, true);
                expanded = true;
            }
     
            _detailView = _gridView.GetDetailView(_currentHandle, 0) as BandedGridView;
            if (_detailView != null)
            {
                DetailSearchSupport.Initialize(_adapter, _detailView, _searchText, _searchField, _isCaseSensitive, _isExactMatch, 
                    false, _iSearch, this);
                DetailSearchSupport.FindNextMatch();
                _matchCount += DetailSearchSupport.MatchCount;
                _detailView.ClearSelection();
                if (DetailSearchSupport.MatchCount == 0 && expanded)
                    _gridView.SetMasterRowExpanded(_currentHandle, false);
                else if (DetailSearchSupport.MatchCount > 0)
                    DetailSearchSupport.RestoreDetailViewProperties();
            }
        }

        /// <summary>
        /// Given a field name, only that column is tested; otherwise visible columns are tested in
        /// order and the first match stops the scan, so a row adds at most one to the count. Cell
        /// display text is compared, so values are matched as formatted.
        /// </summary>
        private void SearchForTextAtCurrentRowHandle()
        {
            if (_searchField != null)
                IsSearchTextFoundInField(_gridView.GetRowCellDisplayText(_currentHandle, _gridView.Columns[_searchField]));
            else
            foreach (BandedGridColumn column in _visibleGridColumns)
            {
                IsSearchTextFoundInField(_gridView.GetRowCellDisplayText(_currentHandle, column));
                if (_matchFound)
                    break;
            }
            _lastSearchedHandle = _currentHandle;
        }

        /// <summary>
        /// This sets _matchFound and raises _matchCount by one on a hit. Example, not exact and not
        /// case-sensitive, with text "Ab": the cell "CAB" lower-cases to "cab", and IndexOf("ab")
        /// is 1, so it matches. With exact match on, the whole lower-cased cell would have to equal
        /// "ab".
        /// </summary>
        private void IsSearchTextFoundInField(string aFieldValueToSearch)
        {
            if (_isExactMatch)
            {
                _matchFound = _isCaseSensitive ? 
                    aFieldValueToSearch.Equals(_searchText) :
                    aFieldValueToSearch.ToLower().Equals(_searchTextLowercase);
            }
            else
            {
                _matchFound = _isCaseSensitive ?
                    aFieldValueToSearch.IndexOf(_searchText) >= 0 :
                    aFieldValueToSearch.ToLower().IndexOf(_searchTextLowercase) >= 0;
            }

            _matchCount += _matchFound ? 1 : 0;
      }

        /// <summary>
        /// This steps to the next visible row and wraps to handle 0 past the last one. Example with
        /// 3 data rows, starting at 1: 1→2 (count 1), then 2→invalid→0 (count 2), then 0→1, which
        /// equals the start, so the walk is cycled. The count check ends the walk if the start
        /// handle never comes round again.
        /// </summary>
        private void MoveToNextRowHandle()
        {
            _searchedRowCount++;
            _nextRowHandle = _gridView.GetNextVisibleRow(_currentHandle);
            _currentHandle = _nextRowHandle != _invalidRowHandle ?
                _nextRowHandle : 0;

            _isCycledThroughAllRows = _currentHandle == _startingHandle || _searchedRowCount > _rowCount;
        }
    }
}
