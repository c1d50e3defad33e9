/*
 * Builds a table of performance figures with one row per year and one column per account in the
 * selected categories, then shows it in a banded grid. Every recalculation goes through
 * ApplyControlSettings. It runs the background worker in-line, which rebuilds _accountSet,
 * _calculator and _dataTable together, then refreshes the grid (whose GetData hands back
 * _dataTable) and rebuilds the grid columns to match. Data columns are ordered Period, one per
 * account Id, then AllAccounts, and the click handler relies on that order to map a grid column
 * back to a calculator. Cells hold preformatted strings, so the chosen reporting metric is fixed
 * when the table is built.
 */
using System;
using System.Data;
using System.Windows.Forms;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using A.BusinessObjects.PortfolioPerformanceCalculator;

using A.Components.PortfolioPerformanceCalculator;
using QualaLin.NonVisual.Support;

namespace A.Plugins.PortfolioPerformanceCalculator
{
    public partial class PucAccountPerformanceMatrix : PluggableUserControlBase
    {
        /// <summary>
        /// AdjustGridLayout and riHyperLinkEdit_Click also use the literal "Period", which must
        /// stay equal to this value.
        /// </summary>
        private const string PERIOD_COLUMN_NAME = "Period";
        private const string PERIOD_COLUMN_CAPTION = "Period";
        private const string ALL_ACCOUNTS_COLUMN_NAME = "AllAccounts";
        /// <summary>
        /// Written for metrics that report errors. The hyperlink click handler ignores cells
        /// holding this value or an empty string.
        /// </summary>
        private const string NOT_APPLICABLE_VALUE = "N/A";

        /// <summary>
        /// Replaced on each recalculation and passed to the grid as is through
        /// qualaLinGrid_GetData.
        /// </summary>
        private DataTable _dataTable;

        /// <summary>
        /// Replaced together with _accountSet on every recalculation, and later read by the layout
        /// and the click handler. Both stay null until the first calculation runs.
        /// </summary>
        private PerformanceCalculatorMultiAccount _calculator;
        private AccountSet _accountSet;

        private AccountManager _accountManager;

        public PucAccountPerformanceMatrix()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Declarations

        /// <summary>
        /// Created on first access, so PluginHost.DatabaseSession must already be available by
        /// then.
        /// </summary>
        private AccountManager AccountManager
        {
            get { return _accountManager ?? (_accountManager = new AccountManager(PluginHost.DatabaseSession)); }
        }

        #endregion

        #region Implementation of PluggableUserControlBase Events

        /// <summary>
        /// Selects all categories before the grid is initialized, so the first calculation in Shown
        /// covers every category.
        /// </summary>
        private void PucAccountPerformanceMatrix_Showing(object aSender)
        {
            QualaLinSupport.ApplyAppearanceSettings(dockManager);

            lkpAccountCategorySet.Initialize(AppHost, PluginHost.DatabaseSession);
            lkpAccountCategorySet.SelectAll(true);

            qualaLinGrid.Initialize(AppHost, PluginHost.DatabaseSession);
        }

        private void PucAccountPerformanceMatrix_Shown(object aSender)
        {
            ApplyControlSettings();
        }

        #endregion

        #region Implementation of QualaLinGrid Event Handlers

        private void lkpAccountCategorySet_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
        {
            aEventArgs.DataTable = AccountManager.GetUniqueCategories();
        }

        /// <summary>
        /// Radio-style edits raise CheckedChanged on both the edit losing the check and the edit
        /// gaining it. Reacting only to the checked one means a single switch recalculates once
        /// instead of twice.
        /// </summary>
        private void CheckControl_CheckedChanged(object sender, EventArgs e)
        {
            if (sender is QualaLinCheckEdit)
            {
                if (((QualaLinCheckEdit)sender).Checked)
                    ApplyControlSettings();
            }
            else 
                ApplyControlSettings();
        }

        private void qualaLinGrid_GetData(object aSender, GetDataEventHandlerArgs aEventArgs)
        {
            aEventArgs.DataTable = _dataTable;
        }

        private void qualaLinBackgroundWorker_PerformWork(AsyncWorkerBase aAsyncWorker)
        {
            CreatePerformanceMetricsForAllRelevantAccounts();
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Order matters: the data is built first, then RefreshData pulls the new _dataTable, then
        /// the layout reads _accountSet and _calculator from the same run. The finally block
        /// restores the cursor even when the calculation throws.
        /// </summary>
        private void ApplyControlSettings()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Runs synchronously, so the call returns only after the new table exists.
                qualaLinBackgroundWorker.RunSynchronously(new WindowsFormsIdleProcessor(), new object[0]);
                qualaLinGrid.RefreshData();
                AdjustGridLayout();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void AdjustGridLayout()
        {
            qualaLinGrid.ApplyLayout(delegate
            {
                var vRportGrafView = qualaLinGrid.BandedGridView.Bands[0];

                // Clearing both the band and the view gives each layout a fresh start, so accounts
                // dropped by a new category choice leave no leftover columns.
                vRportGrafView.Columns.Clear();
                qualaLinGrid.BandedGridView.Columns.Clear();

                if (_accountSet.Count == 0)
                    return;

                var vDateField = AddFieldToReportLayout(PERIOD_COLUMN_NAME, PERIOD_COLUMN_CAPTION, vRportGrafView);
                vDateField.DisplayFormat.FormatType = FormatType.None;
                vDateField.OptionsColumn.AllowEdit = false;

                // Field names are account Id strings, matching the DataTable column names.
                // Captions come from the account's ToString.
                foreach (Account vSelectedPuRiskSetFamily in _accountSet)
                {
                    AddFieldToReportLayout(vSelectedPuRiskSetFamily.Id.ToString(), vSelectedPuRiskSetFamily.ToString(), vRportGrafView);
                }

                AddFieldToReportLayout(ALL_ACCOUNTS_COLUMN_NAME, _calculator.Caption, vRportGrafView);

                // Every value column gets the hyperlink editor, so clicking a figure opens its
                // details. Period stays plain text.
                foreach (BandedGridColumn vBandedGridColumn in qualaLinGrid.BandedGridView.Columns)
                {
                    if (vBandedGridColumn.FieldName != @"Period")
                    {
                        qualaLinGrid.BindColumnEditor(gridRepository, vBandedGridColumn.FieldName, riHyperLinkEdit);
                    }
                }
            }
            );
        }

        /// <summary>
        /// Reuses a column that already has this field name instead of adding a duplicate. Values
        /// and headers are right-aligned; headers are bottom-aligned, kept to one line and trimmed
        /// with an ellipsis.
        /// </summary>
        private BandedGridColumn AddFieldToReportLayout(string aFieldName, string aColumnCaption, GridBand aOwnerBand)
        {
            BandedGridColumn vGridColumn;

            if (qualaLinGrid.BandedGridView.Columns.ColumnByFieldName(aFieldName) == null)
                vGridColumn = qualaLinGrid.BandedGridView.Columns.AddField(aFieldName);
            else
                vGridColumn = qualaLinGrid.BandedGridView.Columns[aFieldName];
            vGridColumn.OwnerBand = aOwnerBand;
            vGridColumn.Caption = aColumnCaption;

            vGridColumn.DisplayFormat.FormatType = FormatType.None;

            vGridColumn.AppearanceCell.TextOptions.HAlignment =
                vGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;

            vGridColumn.AppearanceHeader.TextOptions.VAlignment = VertAlignment.Bottom;
            vGridColumn.AppearanceHeader.TextOptions.WordWrap = WordWrap.NoWrap;
            vGridColumn.AppearanceHeader.TextOptions.Trimming = Trimming.EllipsisCharacter;

            vGridColumn.OptionsColumn.ReadOnly = true;
            vGridColumn.Visible = true;
                       
            return vGridColumn;
        }


        private void CreatePerformanceMetricsForAllRelevantAccounts()
        {
            // Checked Investments & Cash selects TotalPerformance; anything else selects
            // InvestmentsOnly.
            PerformanceTracking vPerformanceTracking = rbInvestmentsAndCash.Checked
                                                           ? PerformanceTracking.TotalPerformance
                                                           : PerformanceTracking.InvestmentsOnly;
            _accountSet = AccountManager.GetAllInCategories(vPerformanceTracking, lkpAccountCategorySet.SelectedItems.ConvertIdsToStringArray());
            _calculator = new PerformanceCalculatorMultiAccount(vPerformanceTracking, _accountSet);
            _dataTable = new DataTable();

            DataColumn vPeriodColumn = new DataColumn(PERIOD_COLUMN_NAME, typeof(string));
            _dataTable.Columns.Add(vPeriodColumn);

            foreach (Account vSelectedAccount in _accountSet)
            {
                _dataTable.Columns.Add(new DataColumn(vSelectedAccount.Id.ToString(), typeof(string)));
            }

            _dataTable.Columns.Add(new DataColumn(ALL_ACCOUNTS_COLUMN_NAME, typeof(string)));

            // Keying on Period makes each period row unique. Years are written as digits and the
            // combined row as "All Periods", so the two cannot collide.
            _dataTable.PrimaryKey = new DataColumn[] { vPeriodColumn };

            foreach (int vYear in _calculator.AvailableYears)
            {
                CreatePerformanceMetricsForSingleYear(vYear);
            }

            // The combined row is added only when at least one year exists, so with no data the
            // table has columns but no rows.
            if (_calculator.AvailableYears.Count > 0)
                CreatePerformanceMetricsForAllYearsCombined();
        }

        /// <summary>
        /// Fills the row by position: index 0 is the period, then one cell per single-account
        /// calculator, then the combined figure. For example, with 2 accounts and year 2020 the
        /// cells are "2020", account 1, account 2, all accounts. The calculators must match the
        /// account columns in count and order.
        /// </summary>
        private void CreatePerformanceMetricsForSingleYear(int aYear)
        {
            DataRow vRow = _dataTable.NewRow();
            int vCounter = 0;

            // Year -1 stands for all years combined; riHyperLinkEdit_Click maps "All Periods" back
            // to -1.
            vRow[vCounter++] = aYear == -1 ? "All Periods" : aYear.ToString();

            foreach (PerformanceCalculatorSingleAccount vSingleAccountPerformanceCalculator in _calculator.SingleAccountPerformanceCalculators)
            {
                vRow[vCounter++] = GetReportingMetric(vSingleAccountPerformanceCalculator[aYear]);
            }

            vRow[vCounter++] = GetReportingMetric(_calculator[aYear]);

            _dataTable.Rows.Add(vRow);
        }

        private void CreatePerformanceMetricsForAllYearsCombined()
        {
            CreatePerformanceMetricsForSingleYear(-1);
        }

        /// <summary>
        /// Null metrics give an empty cell and metrics with errors give N/A. Otherwise the value is
        /// formatted as a percentage in the current culture: 0.0523 shown as annual return prints
        /// about 5.23%, while daily return uses four decimals, so 0.000123 prints about 0.0123%.
        /// </summary>
        private string GetReportingMetric(PerformanceMetricsBase aMetrics)
        {
            if (aMetrics == null)
                return string.Empty;

            if (aMetrics.HasErrors)
                return NOT_APPLICABLE_VALUE;

            // If no metric option is checked, the value stays 0 and prints as 0.00%.
            double vReportingMetric = 0;
            if (chkAnnualReturn.Checked)
            {
                vReportingMetric = aMetrics.AnnualReturn;
            }
            else if (chkMonthlyReturn.Checked)
            {
                vReportingMetric = aMetrics.MonthlyReturn;
            }
            else if (chkDailyReturn.Checked)
            {
                return string.Format("{0:P4}", aMetrics.DailyReturn);
            }
            else if (chkTotalReturn.Checked)
            {
                vReportingMetric = aMetrics.TotalReturn;
            }

            return string.Format("{0:P2}", vReportingMetric);
        }

        /// <summary>
        /// Reloads the categories and selects all of them again, so a refresh discards the user's
        /// category filter.
        /// </summary>
        private void qualaLinGrid_GridActions_Refresh_Click(object sender, EventArgs e)
        {
            lkpAccountCategorySet.RefrshData();
            lkpAccountCategorySet.SelectAll(true);

            ApplyControlSettings();
        }

        #endregion

        #region Implementation of RiHyperLinkEdit Event Handlers

        private void riHyperLinkEdit_Click(object sender, EventArgs e)
        {
            // Reads the formatted cell text so clicks on empty or N/A cells do nothing.
            string vCurrentDate = (string)qualaLinGrid.FocusedDataRow[qualaLinGrid.BandedGridView.FocusedColumn.FieldName];
            if (vCurrentDate == string.Empty || vCurrentDate == NOT_APPLICABLE_VALUE)
                return;

            string vDateValue = qualaLinGrid.FocusedDataRow["Period"].ToString();
            int vYear = vDateValue == "All Periods" ? -1 : Convert.ToInt32(vDateValue);
            string vColumnFocusValue = qualaLinGrid.BandedGridView.FocusedColumn.FieldName;

            // AbsoluteIndex minus 1 skips the Period column, which AdjustGridLayout always adds
            // first; for example, the second grid column maps to calculator 0. AllAccounts uses
            // the combined calculator instead.
            PerformanceMetricsBase vMetrics = vColumnFocusValue == ALL_ACCOUNTS_COLUMN_NAME
                ? _calculator[vYear]
                : _calculator.SingleAccountPerformanceCalculators[qualaLinGrid.BandedGridView.FocusedColumn.AbsoluteIndex - 1][vYear];

            AppHost.OpenPluginItem(new Guid("f6e8ecd2-2942-44fc-b309-953a357c062a"), vMetrics);
        }

        #endregion

        #region Implementation of BarItem Event Handlers

        /// <summary>
        /// The item is a check button, so Down already holds its new state when this handler runs.
        /// </summary>
        private void barItemColumnAutoWidth_ItemClick(object sender, ItemClickEventArgs e)
        {
            qualaLinGrid.BandedGridView.OptionsView.ColumnAutoWidth = barItemColumnAutoWidth.Down;
        }

        /// <summary>
        /// Recalculates on every close of the dropdown, even when the selection did not change.
        /// </summary>
        private void lkpAccountCategorySet_CloseUp(object sender, CloseUpEventArgs e)
        {
            ApplyControlSettings();
        }

        #endregion
    }
}
