/*
 * Computes a ratio summary for a DevExpress grid view. It sums a numerator column and a
 * denominator column over the rows of a group or of the whole view, then sets the summary value to
 * multiplier × numerator sum ÷ denominator sum. The grid drives the work by calling the handler
 * with Start, then Calculate once per row, then Finalize. Total and group summaries each keep
 * their own pair of running sums. Both columns are looked up by field name on first use and cached
 * until DetachFromGridView clears them.
 */
using System;
using DevExpress.XtraGrid.Views.Base;

namespace QualaLin.Visual.Controls
{
    public class GridCustomSummaryCalculatorRatio : GridCustomSummaryCalculatorBase
    {
        private string _numeratorFieldName;
        private string _denominatorFieldName;
        private string _ratioFieldName;
        /// <summary>
        /// Scale applied to the ratio, e.g. 100 turns 0.25 into 25; the three-argument constructor
        /// sets it to 1.
        /// </summary>
        private decimal _multiplier;
        /// <summary>
        /// Running sums for the group being summarised, reset at each group Start.
        /// </summary>
        private decimal _numeratorForGroup;
        private decimal _denominatorForGroup;
        /// <summary>
        /// Running sums for the total summary, kept apart from the group sums so the two passes
        /// never mix.
        /// </summary>
        private decimal _numeratorTotal;
        private decimal _denominatorTotal;
        private DevExpress.XtraGrid.Columns.GridColumn _columnNumerator;
        private DevExpress.XtraGrid.Columns.GridColumn _columnDenominator;

        /// <summary>
        /// Looked up once by field name in the base class's _gridView columns and then cached; a
        /// null result is not cached, so later reads retry the lookup.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn ColumnNumerator
        {
            get
            {
                if (_columnNumerator == null)
                    _columnNumerator = (DevExpress.XtraGrid.Columns.GridColumn)(_gridView.Columns[_numeratorFieldName]);

                return _columnNumerator;
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn ColumnDenominator
        {
            get
            {
                if (_columnDenominator == null)
                    _columnDenominator = (DevExpress.XtraGrid.Columns.GridColumn)(_gridView.Columns[_denominatorFieldName]);

                return _columnDenominator;
            }
        }

        public GridCustomSummaryCalculatorRatio(string aNumeratorFieldName, string aDenominatorFieldName, string aRatioFieldName, decimal aMultiplier)
            : base()
        {
            _numeratorFieldName = aNumeratorFieldName;
            _denominatorFieldName = aDenominatorFieldName;
            _ratioFieldName = aRatioFieldName;
            _multiplier = aMultiplier;
        }

        public GridCustomSummaryCalculatorRatio(string aNumeratorFieldName, string aDenominatorFieldName, string aRatioFieldName)
            : this(aNumeratorFieldName, aDenominatorFieldName, aRatioFieldName, 1)
        {
        }

        public decimal Multiplier
        {
            get
            {
                return _multiplier;
            }
            set
            {
                _multiplier = value;
            }
        }

        /// <summary>
        /// Clears the cached columns, which belong to the view being detached; the next read looks
        /// them up again on whatever _gridView then holds.
        /// </summary>
        public override void DetachFromGridView()
        {
            _columnNumerator = null;
            _columnDenominator = null;

            base.DetachFromGridView();
        }

        protected override void CustomSummaryCalculateEventHandler(object aSender, DevExpress.Data.CustomSummaryEventArgs aEventArgs)
        {
            object lColumnValue;
            string lFieldName;

            // Total and group passes are tested by two separate if statements, not else-if, each
            // with its own sums.
            if (aEventArgs.IsTotalSummary)
                switch (aEventArgs.SummaryProcess)
                {
                    case DevExpress.Data.CustomSummaryProcess.Start:
                        _numeratorTotal = _denominatorTotal = 0;
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Calculate:
                        // A missing column adds nothing; null and DBNull cells are skipped, and
                        // any other value goes through Convert.ToDecimal.
                        if (ColumnNumerator != null)
                        {
                            lColumnValue = _gridView.GetRowCellValue(aEventArgs.RowHandle, ColumnNumerator);
                            if (lColumnValue != null && lColumnValue != DBNull.Value)
                                _numeratorTotal += Convert.ToDecimal(lColumnValue);
                        }
                        if (ColumnDenominator != null)
                        {
                            lColumnValue = _gridView.GetRowCellValue(aEventArgs.RowHandle, ColumnDenominator);
                            if (lColumnValue != null && lColumnValue != DBNull.Value)
                                _denominatorTotal += Convert.ToDecimal(lColumnValue);
                        }
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Finalize:
                        // A zero denominator gives 0 instead of dividing, e.g. numerator sum 30
                        // and denominator sum 0 gives 0; this 0 is set for any summary item,
                        // before the field-name check.
                        if (_denominatorTotal == 0)
                            aEventArgs.TotalValue = 0;
                        else
                        {
                            // Only the summary item whose field name matches the ratio field,
                            // compared case-insensitively, gets the ratio; other items are not
                            // touched here.
                            lFieldName = ((DevExpress.XtraGrid.GridSummaryItem)(aEventArgs.Item)).FieldName;
                            if (string.Compare(lFieldName, _ratioFieldName, true) == 0)
                                aEventArgs.TotalValue = _multiplier * _numeratorTotal / _denominatorTotal;
                        }
                        break;
                }

            if (aEventArgs.IsGroupSummary)

                switch (aEventArgs.SummaryProcess)
                {
                    case DevExpress.Data.CustomSummaryProcess.Start:
                        // Group sums restart at each group's Start, so each group's ratio uses
                        // only its own rows.
                        _numeratorForGroup = _denominatorForGroup = 0;
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Calculate:
                        if (ColumnNumerator != null)
                        {
                            lColumnValue = _gridView.GetRowCellValue(aEventArgs.RowHandle, ColumnNumerator);
                            if (lColumnValue != null && lColumnValue != DBNull.Value)
                                _numeratorForGroup += Convert.ToDecimal(lColumnValue);
                        }
                        if (ColumnDenominator != null)
                        {
                            lColumnValue = _gridView.GetRowCellValue(aEventArgs.RowHandle, ColumnDenominator);
                            if (lColumnValue != null && lColumnValue != DBNull.Value)
                                _denominatorForGroup += Convert.ToDecimal(lColumnValue);
                        }
                        break;
                    case DevExpress.Data.CustomSummaryProcess.Finalize:
                        // Same zero guard and field-name check as the total summary, applied to
                        // the group sums.
                        if (_denominatorForGroup == 0)
                            aEventArgs.TotalValue = 0;
                        else
                        {
                            lFieldName = ((DevExpress.XtraGrid.GridSummaryItem)(aEventArgs.Item)).FieldName;
                            if (string.Compare(lFieldName, _ratioFieldName, true) == 0)
                                aEventArgs.TotalValue = _multiplier * _numeratorForGroup / _denominatorForGroup;
                        }
                        break;
                }
        }

    }
}
