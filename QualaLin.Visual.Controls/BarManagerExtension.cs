/*
 * Holds three plain settings (a BarManager, an insert location and a separator placement) with no
 * logic of its own, so nothing here reads or acts on them.
 */
using DevExpress.XtraBars;

namespace QualaLin.Visual.Controls 
{ 
    public class BarManagerExtension 
    { 
        private BarManager _barManager; 
        private InsertLocation _insertLocation; 
        private ButtonSeperatorAction _buttonSeperatorAction;

        public BarManagerExtension() 
        { 
            // These defaults must match the DefaultValue attributes on Location and
            // ButtonSeperator, or the designer will see a fresh instance as changed and serialize
            // or reset the wrong value.
            this._insertLocation = InsertLocation.BeforeRowCountButton; 
            this._buttonSeperatorAction = ButtonSeperatorAction.BeforeThisGroup; 
        } 
  
        public BarManager BarManager 
        { 
            get { return _barManager; } 
            set { _barManager = value; } 
        } 

        [System.ComponentModel.DefaultValue(InsertLocation.BeforeRowCountButton)]
        public InsertLocation Location 
        { 
            get { return _insertLocation; } 
            set { _insertLocation = value; } 
        }

        [System.ComponentModel.DefaultValue(ButtonSeperatorAction.BeforeThisGroup)]
        public ButtonSeperatorAction ButtonSeperator
        {
            get { return _buttonSeperatorAction; }
            set { _buttonSeperatorAction = value; }
        }
    } 
} 
