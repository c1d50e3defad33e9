/*
 * Docks an optional documents viewer, with a splitter, below a grid inside its panel, and feeds it
 * the grid's rows. Property values set before Initialize are only stored. Initialize marks the
 * object ready and builds the viewer if IsEnabled is already true. After that, changing IsEnabled
 * creates or disposes the viewer and splitter. The other settings are copied into the viewer when
 * it is built and forwarded to it while it exists. ShowDocumentsForFocusedRow loads documents for
 * a given row, and is also run once when the viewer is built.
 */
#region System Directives.
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
#endregion

using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
    #region GridDocumentSupport
    public class GridDocumentSupport
    {
        #region Constructor
        public GridDocumentSupport(Panel aQualaLinGridPanel, QualaLinGrid aQualaLinGrid)
        {
            _qualaLinGridPanel = aQualaLinGridPanel;
            _qualaLinGrid = aQualaLinGrid;
        }
        #endregion

        #region Public
        public void Initialize()
        {
            _isInitialized = true;
            if (_isEnabled) ShowDocumentsViewer();
        }
        #endregion

        #region Properties

        [Category("QualaLin"),
        DefaultValue(false)]
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                // Before Initialize, or when the value is unchanged, only the flag is stored, so
                // setting true twice after Initialize builds the viewer once.
                if (_isInitialized && value != _isEnabled)
                {
                    _isEnabled = value;
                    if (value) ShowDocumentsViewer();
                    else HideDocumentsViewer();
                }
                else _isEnabled = value;
            }
        }

        [Category("QualaLin"),
        DefaultValue(false)]
        public bool IsEditable
        {
            get { return _isEditable; }
            set 
            {
                // Forwarded only while a viewer exists; otherwise the stored value is applied when
                // ShowDocumentsViewer builds it.
                if (_isInitialized && _isEnabled) _documentViewer.IsEditable = value;
                _isEditable = value; 
            }
        }

        [Category("QualaLin")]
        public Guid SourceDataTableGuid
        {
            get { return _sourceDataTableGuid; }
            set
            {
                _sourceDataTableGuid = value;
            }
        }

        [Category("QualaLin"),
        DefaultValue(DocumentsViewerStyleEnum.LargeIcons)]
        public DocumentsViewerStyleEnum Style
        {
            get { return _style; }
            set 
            {
                _style = value;
                if (_isInitialized && _isEnabled) _documentViewer.Style = value;
            }
        }

        [Category("QualaLin"),
        DefaultValue(false)]
        public bool IsConfirmAfterDocumentAdded
        {
            get { return _isConfirmAfterDocumentAdded; }
            set 
            { 
                _isConfirmAfterDocumentAdded = value;
                if (_isInitialized && _isEnabled) _documentViewer.IsConfirmAfterDocumentAdded = value;
            }

        }

        [Browsable(false)]
        public bool IsContainsFocus
        {
            get
            {
                // Returns false instead of going through DocumentsViewerControl, which would throw
                // before Initialize.
                if (_documentViewer == null) return false;
                else return DocumentsViewerControl.ContainsFocus;
                
            }
        }

        #endregion

        #region Private

        #region Fields
        private bool _isEnabled;
        private bool _isEditable;
        private Guid _sourceDataTableGuid;
        private DocumentsViewerStyleEnum _style = DocumentsViewerStyleEnum.LargeIcons;
        private bool _isConfirmAfterDocumentAdded;

        private QualaLinGrid _qualaLinGrid;
        private Panel _qualaLinGridPanel;

        private bool _isInitialized;
        private Splitter _splitter;
        private IEntityDocumentsViewer _documentViewer;
        #endregion 

        #region Methods

        /// <summary>
        /// Designer reset and serialization hooks found by name: Guid.Empty counts as unset and is
        /// not written to designer code.
        /// </summary>
        private void ResetSourceDataTableGuid()
        {
            SourceDataTableGuid = Guid.Empty;
        }

        private bool ShouldSerializeSourceDataTableGuid()
        {
            return _sourceDataTableGuid != Guid.Empty;
        }

        private UserControl DocumentsViewerControl
        {
            get 
            {
                // Using the viewer before Initialize throws here rather than handing back a null
                // control.
                CheckIfInitialized();
                return (UserControl)_documentViewer; 
            }
        }

        private void ShowDocumentsViewer()
        {
            CheckIfInitialized();
            // Repeated calls do nothing, so the panel holds at most one viewer and one splitter.
            if (_documentViewer != null) return;

            _splitter = new Splitter();
            _splitter.Height = 1;
            _splitter.BackColor = AppController.Appearance.Colors.SplitterSoftBorder;
            _splitter.Cursor = Cursors.HSplit;
            _splitter.Dock = DockStyle.Bottom;
            // MinSize 95 matches the viewer's starting height, and MinExtra keeps at least 60
            // pixels for the grid above it.
            _splitter.MinExtra = 60;
            _splitter.MinSize = 95;
            _splitter.TabStop = false;
            _splitter.Visible = true;

            // BeginInit and EndInit bracket the docking setup and the add to the panel, so the
            // viewer finishes initializing once it is in place.
            QualaLinDocumentViewer lDocumentViewer = new QualaLinDocumentViewer(true);
            ((System.ComponentModel.ISupportInitialize)(lDocumentViewer)).BeginInit();
            lDocumentViewer.Dock = DockStyle.Bottom;
            lDocumentViewer.Height = 95;
            lDocumentViewer.Visible = true;

            // Both controls dock to the bottom. The viewer, added last, is docked first at the
            // very bottom, and the splitter sits just above it.
            _qualaLinGridPanel.Controls.Add(_splitter);
            _qualaLinGridPanel.Controls.Add(lDocumentViewer);
            ((System.ComponentModel.ISupportInitialize)(lDocumentViewer)).EndInit();

            // Settings stored while the viewer did not exist take effect here.
            _documentViewer = lDocumentViewer;
            _documentViewer.AppHost = _qualaLinGrid.AppHost;
            _documentViewer.SourceDataTableGuid = SourceDataTableGuid;
            _documentViewer.Style = Style;
            _documentViewer.IsEditable = IsEditable;
            _documentViewer.IsConfirmAfterDocumentAdded = IsConfirmAfterDocumentAdded;
            // Loads the documents of whatever row the grid has focused when the viewer appears.
            ShowDocumentsForFocusedRow(_qualaLinGrid.FocusedDataRow);
        }

        private void HideDocumentsViewer()
        {
            CheckIfInitialized();
            if (_documentViewer == null) return;
            // Removal and Dispose go through DocumentsViewerControl, so they must run before
            // _documentViewer is set to null.
            _qualaLinGridPanel.Controls.Remove(DocumentsViewerControl);
            _qualaLinGridPanel.Controls.Remove(_splitter);
            DocumentsViewerControl.Dispose();
            _documentViewer = null;
            _splitter.Dispose();
            _splitter = null;
        }

        private void CheckIfInitialized()
        {
            if (!_isInitialized) throw new ApplicationException("Grid Document Support has not been initialized.");
        }

        public void ShowDocumentsForFocusedRow(DataRow aDataRow)
        {
            // Does nothing before Initialize or while disabled. Once both hold, enabling has
            // already built the viewer.
            if (_isInitialized && _isEnabled) _documentViewer.RetrieveEntityDocuments(aDataRow);
        }
        #endregion

        #endregion
    }
    #endregion
}
