/*
 * Plugs a subclass's custom summary calculation into a DevExpress grid view through its
 * CustomSummaryCalculate event, and can ask that view to recompute its summaries. AttachTo first
 * detaches from any earlier view, so an instance is hooked to at most one view at a time. It then
 * subscribes the abstract handler and, by default, refreshes the summaries at once.
 * DetachFromGridView unsubscribes and clears the stored view.
 */
#region System Directives.
using System;
#endregion

#region DevExpress Directives.
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
#endregion

namespace QualaLin.Visual.Controls
{
    public abstract class GridCustomSummaryCalculatorBase
    {
        #region Attributes

        protected GridView _gridView;

        #endregion

        #region Abstracts

        protected abstract void CustomSummaryCalculateEventHandler(Object aSender, CustomSummaryEventArgs aEventArgs);

        #endregion

        #region Public Methods

        public void UpdateGridViewSummary()
        {
            // Needs an attached view: with _gridView null this dereference throws a
            // NullReferenceException.
            _gridView.UpdateSummary();
        }
        
        public virtual void AttachTo(GridView aGridView, bool aIsUpdateGridViewSummary)
        {
            if (aGridView == null) 
                throw new ApplicationException("Trying to attach Grid Custom Summary Calculator to a view that has not been created.");
            
            // Detaching first keeps the handler from being subscribed to two views, or twice to
            // the same view.
            DetachFromGridView();

            _gridView = aGridView;
            _gridView.CustomSummaryCalculate += new CustomSummaryEventHandler(CustomSummaryCalculateEventHandler);

            if (aIsUpdateGridViewSummary) 
                UpdateGridViewSummary();
        }

        public void AttachTo(GridView aGridView)
        {
            AttachTo(aGridView, true);
        }
        
        public virtual void DetachFromGridView()
        {
            if (_gridView == null) return;
            // A fresh delegate still unsubscribes, because delegate equality compares target and
            // method rather than instance.
            _gridView.CustomSummaryCalculate -= new CustomSummaryEventHandler(CustomSummaryCalculateEventHandler);
            _gridView = null;
        }

        #endregion
        
    }
}
