/*
 * Gives DevExpress editors, list boxes, repository items, bar controllers and dock managers one
 * shared look: flat or skinned look-and-feel, simple or no borders, and colors read from
 * AppController.Appearance.Colors. The static constructor builds the shared appearance and
 * look-and-feel templates once, fills two lists of property names, and registers the skin
 * assembly. The Apply methods then copy those templates onto each target with Assign and add
 * per-type overrides. The read-only method switches an item between normal and disabled colors to
 * match its ReadOnly flag. The Filter methods remove the listed names from a designer property
 * dictionary in place.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.LookAndFeel;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	public static class QualaLinSupport
	{
		/// <summary>
		/// Skinned look-and-feels use this as their SkinName; it is looked up among the skins of
		/// the assembly registered at the end of the static constructor.
		/// </summary>
		public const string QUALALIN_SKIN_NAME = "QualaLinGeneral";

        public const string QUALALIN_TEXTEDIT_TYPE = "QualaLinTextEdit";
        public const string QUALALIN_CHECKEDIT_TYPE = "QualaLinCheckEdit";
        public const string QUALALIN_MEMOEDIT_TYPE = "QualaLinMemoEdit";
        public const string QUALALIN_LOOKUPEDIT_TYPE = "QualaLinLookUpEdit";
        public const string QUALALIN_COMBOBOXEDIT_TYPE = "QualaLinComboBoxEdit";
        public const string QUALALIN_DATEEDIT_TYPE = "QualaLinDateEdit";
        public const string QUALALIN_SPINEDIT_TYPE = "QualaLinSpinEdit";
        public const string QUALALIN_BUTTONEDIT_TYPE = "QualaLinButtonEdit";
        public const string QUALALIN_TIMEEDIT_TYPE = "QualaLinTimeEdit";
        public const string QUALALIN_CALCEDIT_TYPE = "QualaLinCalcEdit";
        public const string QUALALIN_COLOREDIT_TYPE = "QualaLinColorEdit";
        public const string QUALALIN_POPUPCONTAINEREDIT_TYPE = "QualaLinPopUpContainerEdit";
        public const string QUALALIN_IMAGEEDIT_TYPE = "QualaLinImageEdit";
        public const string QUALALIN_IMAGECOMBOBOXEDIT_TYPE = "QualaLinImageComboBoxEdit";
        public const string QUALALIN_HYPERLINKEDIT_TYPE = "QualaLinHyperLinkEdit";
        public const string QUALALIN_MEMOEXEDIT_TYPE = "QualaLinMemoExEdit";
        public const string QUALALIN_LISTBOXCONTROL_TYPE = "QualaLinListBoxControl";

        /// <summary>
        /// Holds the base back, border and text colors. It is also the drop-down appearance and the
        /// reference back color that the read-only method compares against.
        /// </summary>
        private static readonly AppearanceObject AppearanceNormal;

        /// <summary>
        /// Only UseBackColor is switched on, so when this is assigned as a focused appearance, only
        /// the back color takes effect.
        /// </summary>
        private static readonly AppearanceObject AppearanceFocused;

        /// <summary>
        /// Its BackColor also serves as a marker: the read-only method skips reassigning an item
        /// whose back color already equals it.
        /// </summary>
        private static readonly AppearanceObject AppearanceDisabled;

        private static readonly AppearanceObject AppearanceDropDown;

        /// <summary>
        /// Flat template copied with Assign onto edits, list boxes and repository items. Each
        /// target gets its own copy of the values, not this object.
        /// </summary>
        private static readonly UserLookAndFeel LookAndFeelNormal;

        public static readonly UserLookAndFeel LookAndFeelSkinned;

        /// <summary>
        /// Names removed from a control's designer property grid by FilterGeneralProperties; the
        /// second array does the same for repository items.
        /// </summary>
        private static string[] _generalPropertiesToHide;

        private static string[] _repositoryItemPropertiesToHide;

        #region --- Static constructor ---
        /// <summary>
        /// Runs once, before the first use of any member, so every Apply method sees the finished
        /// templates and a registered skin.
        /// </summary>
        static QualaLinSupport()
        {
            // Colors are read once, here. A later change to AppController colors does not reach
            // these templates.
            AppearanceNormal = GetNormalAppearance();
            AppearanceFocused = GetFocusedAppearance();
            AppearanceDisabled = GetDisabledAppearance();
            // Must follow the AppearanceNormal line, because it returns that object; if it ran
            // earlier, AppearanceDropDown would be null.
            AppearanceDropDown = GetDropDownAppearance();

            LookAndFeelNormal = GetNormalLookAndFeel();
            LookAndFeelSkinned = GetSkinnedLookAndFeel();

            _generalPropertiesToHide = new string[]
            {
                "AccessibleDescription",
                "AccessibleName",
                "AccessibleRole",
                "ActiveLinkColor",
                "AllowDrop",
                "Appearance",
                "AutoScroll",
                "AutoScrollMargin",
                "AutoScrollMinSize",
                "BackColor",
                "BackgroundImage",
                "BackgroundImageLayout",
                "BorderStyle",
                "CausesValidation",
                "Cursor",
                "DisabledLinkColor",
                "Font",
                "ForeColor",
                "ImeMode",
                "LinkColor",
                "LookAndFeel",
                "Margin",
                "MaximumSize",
                "MinimumSize",
                "Padding",
                "RightToLeft",
                "StyleController",
                "ToolTipController",
                "UseWaitCursor",
                "UseMnemonic",
                "UseCompatibleTextRendering",
                "VisitedLinkColor"
            };

            _repositoryItemPropertiesToHide = new string[]
            {
                "AccessibleDescription",
                "AccessibleName",
                "AccessibleRole",
                "Appearance",
                "AppearanceDisabled",
                "AppearanceFocused",
                "AppearanceDropDown",
                "AppearanceDropDownHeader",
                "BorderStyle",
                "ButtonsStyle",
                "DisableTextEditor",
                "HeaderClickMode",
                "ImmediatePopup",
                "LookAndFeel",
                "PopupBorderStyle",
                "PopupFormWidth",
                "SearchMode",
                "ShowPopupShadow",
                "ShowFooter",
                "ShowHeader",
                "ShowLines",
                "TextEditStyle"
            };

            // Registers the assembly holding the skin so that QUALALIN_SKIN_NAME can be resolved
            // by any look-and-feel that asks for it. This runs on the first use of the class,
            // before any Apply method.
            SkinManager.Default.RegisterAssembly(typeof(DevExpress.UserSkins.QualaLin).Assembly);
        }
        #endregion

        #region --- GetEtc ---

        /// <summary>
        /// The look-and-feel has no owner and only serves as a template. UseDefaultLookAndFeel is
        /// false, so Style applies instead of the application-wide default.
        /// </summary>
        private static UserLookAndFeel GetNormalLookAndFeel()
        {
            return new UserLookAndFeel(null)
            {
                UseDefaultLookAndFeel = false,
                UseWindowsXPTheme = false,
                Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat
            };
        }

        private static UserLookAndFeel GetSkinnedLookAndFeel()
        {
            return new UserLookAndFeel(null)
            {
                UseDefaultLookAndFeel = false,
                UseWindowsXPTheme = false,
                Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin,
                SkinName = QUALALIN_SKIN_NAME
            };
        }

        /// <summary>
        /// Each color needs its matching Options.Use* flag set to true. Without the flag,
        /// DevExpress ignores the color and keeps the default.
        /// </summary>
        private static AppearanceObject GetNormalAppearance()
        {
            AppearanceObject appearanceObject = new AppearanceObject()
            {
                BackColor = AppController.Appearance.Colors.ControlBackGround,
                BorderColor = AppController.Appearance.Colors.ControlBorder,
                ForeColor = AppController.Appearance.Colors.ControlText
            };
            appearanceObject.Options.UseBackColor = true;
            appearanceObject.Options.UseBorderColor = true;
            appearanceObject.Options.UseForeColor = true;
            return appearanceObject;
        }

        private static AppearanceObject GetFocusedAppearance()
        {
            AppearanceObject appearanceObject = new AppearanceObject()
            {
                BackColor = AppController.Appearance.Colors.ControlBackGroundFocused
            };
            appearanceObject.Options.UseBackColor = true;
            return appearanceObject;
        }

        private static AppearanceObject GetDisabledAppearance()
        {
            AppearanceObject appearanceObject = new AppearanceObject()
            {
                BackColor = AppController.Appearance.Colors.ControlBackGroundDisabled,
                BorderColor = AppController.Appearance.Colors.ControlBorder,
                ForeColor = AppController.Appearance.Colors.ControlTextDisabled
            };
            appearanceObject.Options.UseBackColor = true;
            appearanceObject.Options.UseForeColor = true;
            appearanceObject.Options.UseBorderColor = true;
            return appearanceObject;
        }

        /// <summary>
        /// Returns the same instance, not a copy, so the drop-down and normal appearances are one
        /// object.
        /// </summary>
        private static AppearanceObject GetDropDownAppearance()
        {
            return AppearanceNormal;
        }
        #endregion

        #region --- Apply settings ---

        /// <summary>
        /// Sets on an existing look-and-feel the same four values that GetSkinnedLookAndFeel gives
        /// a new one. The default look is turned off first, so the skin name applies.
        /// </summary>
        public static void ApplyQualaLinSkinnedLookAndFeel(UserLookAndFeel aLookAndFeel)
        {
            aLookAndFeel.UseDefaultLookAndFeel = false;
            aLookAndFeel.UseWindowsXPTheme = false;
            aLookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
            aLookAndFeel.SkinName = QUALALIN_SKIN_NAME;
        }

        /// <summary>
        /// Gives bars and menus the skin paint style and the QualaLin skin, turns off link lighting
        /// and submenu shadows, and forces black text.
        /// </summary>
        public static void ApplyAppearanceSettings(DevExpress.XtraBars.BarAndDockingController aDockController)
        {
            //Disable silly link highlighting (like in Office HD 2007).
            aDockController.PropertiesBar.AllowLinkLighting = false;
            aDockController.PropertiesBar.SubmenuHasShadow = false;

            aDockController.PaintStyleName = "Skin";

            QualaLinSupport.ApplyQualaLinSkinnedLookAndFeel(aDockController.LookAndFeel);

            aDockController.AppearancesBar.Bar.ForeColor = Color.Black;
            aDockController.AppearancesBar.MainMenu.ForeColor = Color.Black;
            aDockController.AppearancesBar.StatusBar.ForeColor = Color.Black;
            aDockController.AppearancesBar.SubMenu.Menu.ForeColor = Color.Black;
            aDockController.AppearancesBar.SubMenu.MenuBar.ForeColor = Color.Black;

            // Without these flags, the black ForeColor values set above would not be used.
            aDockController.AppearancesBar.Bar.Options.UseForeColor = true;
            aDockController.AppearancesBar.MainMenu.Options.UseForeColor = true;
            aDockController.AppearancesBar.StatusBar.Options.UseForeColor = true;
            aDockController.AppearancesBar.SubMenu.Menu.Options.UseForeColor = true;
            aDockController.AppearancesBar.SubMenu.MenuBar.Options.UseForeColor = true;
        }

        /// <summary>
        /// Styles the manager's controller, then locks each root panel to the right edge. Floating,
        /// maximize and close are turned off, and only right docking and auto-hide are allowed.
        /// </summary>
        public static void ApplyAppearanceSettings(DevExpress.XtraBars.Docking.DockManager aTaskPaneDockManager)
        {
            ApplyAppearanceSettings(aTaskPaneDockManager.Controller);

            // Only RootPanels are changed; panels nested inside them keep their own options.
            foreach (DevExpress.XtraBars.Docking.DockPanel dockPanel in aTaskPaneDockManager.RootPanels)
            {
                dockPanel.Options.ShowMaximizeButton = false;
                dockPanel.Options.ShowCloseButton = false;
                dockPanel.Options.FloatOnDblClick = false;
                dockPanel.Options.AllowFloating = false;
                dockPanel.Options.AllowDockTop = false;
                dockPanel.Options.AllowDockLeft= false;
                dockPanel.Options.AllowDockFill= false;
                dockPanel.Options.AllowDockBottom = false;

                dockPanel.Options.AllowDockRight = true;
                dockPanel.Options.ShowAutoHideButton = true;
            }

            // Each call adds another subscription. The handler only sets Cancel, so extra
            // subscriptions have the same effect.
            aTaskPaneDockManager.StartSizing += new DevExpress.XtraBars.Docking.StartSizingEventHandler(dockManager_StartSizing);
        }
    
        /// <summary>
        /// Cancels every sizing drag the manager starts, so docked panels keep their size.
        /// </summary>
        private static void dockManager_StartSizing(object aSender, DevExpress.XtraBars.Docking.StartSizingEventArgs aEventArgs)
        {
            aEventArgs.Cancel = true;
        }
        
        /// <summary>
        /// Sets only the flat look and a simple border; the control's colors are left as they are.
        /// </summary>
        public static void ApplyAppearanceSettings(BaseEdit aQualaLinEditControl)
        {
            aQualaLinEditControl.LookAndFeel.Assign(LookAndFeelNormal);
            aQualaLinEditControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
        }

        /// <summary>
        /// Unlike edits, list boxes also get the normal colors here.
        /// </summary>
        public static void ApplyAppearanceSettings(BaseListBoxControl aQualaLinListBoxControl)
        {
            aQualaLinListBoxControl.LookAndFeel.Assign(LookAndFeelNormal);
            aQualaLinListBoxControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            aQualaLinListBoxControl.Appearance.Assign(AppearanceNormal);
        }

        /// <summary>
        /// Applies the flat look and a simple border, then overrides by type. The popup and spin
        /// checks are separate ifs and can both run. The last three checks form one chain, and only
        /// the first match runs. Popup, spin and color items are also text edits, so they reach the
        /// text-edit branch too. For example, a color edit gets a Simple popup border from the
        /// popup block, NoBorder from the color block, and then normal colors and no border from
        /// the text-edit branch.
        /// </summary>
        public static void ApplyAppearanceSettings(RepositoryItem aQualaLinRepositoryItem)
        {
            aQualaLinRepositoryItem.LookAndFeel.Assign(LookAndFeelNormal);
            aQualaLinRepositoryItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;

            if(aQualaLinRepositoryItem is RepositoryItemPopupBase)
            {
                RepositoryItemPopupBase repositoryItemPopupBase = (RepositoryItemPopupBase)aQualaLinRepositoryItem;
                repositoryItemPopupBase.AppearanceDropDown.Assign(AppearanceDropDown);
                repositoryItemPopupBase.ShowPopupShadow = false;
                repositoryItemPopupBase.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
                repositoryItemPopupBase.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            }

            if(aQualaLinRepositoryItem is RepositoryItemBaseSpinEdit)
            {
                // The text-edit branch below does not reset Style, so spin edits stay UltraFlat.
                aQualaLinRepositoryItem.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            }

            // Runs after the popup block, so NoBorder replaces the Simple popup border set there.
            if(aQualaLinRepositoryItem is RepositoryItemColorEdit)
            {
                ((RepositoryItemPopupBase)((RepositoryItemColorEdit)aQualaLinRepositoryItem)).PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.NoBorder;
            }

            // Comes before the text-edit test because a hyperlink item is itself a text edit. The
            // else-if then keeps it from getting the normal background.
            if(aQualaLinRepositoryItem is RepositoryItemHyperLinkEdit)
            {
                aQualaLinRepositoryItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                aQualaLinRepositoryItem.Appearance.BackColor = Color.Transparent;
            }

            else if(aQualaLinRepositoryItem is RepositoryItemTextEdit)
            {
                // Reached by every other text edit, popup and spin items included. The NoBorder
                // below replaces the Simple border set at the top.
                aQualaLinRepositoryItem.Appearance.Assign(AppearanceNormal);
                aQualaLinRepositoryItem.AppearanceFocused.Assign(AppearanceFocused);
                aQualaLinRepositoryItem.AppearanceDisabled.Assign(AppearanceDisabled);
                aQualaLinRepositoryItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            }

            else if (aQualaLinRepositoryItem is RepositoryItemCheckEdit)
            {
                aQualaLinRepositoryItem.Appearance.BackColor = Color.Transparent;
                aQualaLinRepositoryItem.Appearance.ForeColor = AppController.Appearance.Colors.ControlText;
                aQualaLinRepositoryItem.AppearanceDisabled.BackColor = Color.Transparent;
                aQualaLinRepositoryItem.AppearanceDisabled.ForeColor = AppController.Appearance.Colors.ControlTextDisabled;

                // Replaces the flat style from the top with a skin style, so check boxes draw with
                // the skin's glyphs.
                aQualaLinRepositoryItem.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Skin;
                aQualaLinRepositoryItem.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            }
        }

        /// <summary>
        /// Works only on the grid's active editor and focused column. If no editor is open or no
        /// column is focused, a NullReferenceException follows. The editor takes the column's
        /// display format for editing and the cell's back and fore colors.
        /// </summary>
        public static void ApplyAppearanceSettingsForEmbeddedRepositoryItem(RepositoryItem aRepositoryItem, GridView aGridView)
        {
            aGridView.ActiveEditor.Properties.EditFormat.Assign(aGridView.FocusedColumn.DisplayFormat);
            aGridView.ActiveEditor.Properties.Appearance.BackColor = aGridView.FocusedColumn.AppearanceCell.BackColor;
            aGridView.ActiveEditor.Properties.Appearance.ForeColor = aGridView.FocusedColumn.AppearanceCell.ForeColor;
        }

        /// <summary>
        /// Keeps an item's colors in step with its ReadOnly flag. Comparing back colors first
        /// avoids reassigning on every call. For example, an item set read-only gets the disabled
        /// colors. Once ReadOnly is cleared, its back color no longer equals the normal one, so the
        /// normal and focused appearances are restored.
        /// </summary>
        public static void ApplyAppearanceSettingsForReadOnlyHack(RepositoryItem aRepositoryItem)
        {
            if(aRepositoryItem.ReadOnly)
            {
                if(aRepositoryItem.Appearance.BackColor != AppearanceDisabled.BackColor && !(aRepositoryItem is RepositoryItemCheckEdit))
                {
                    aRepositoryItem.Appearance.Assign(AppearanceDisabled);
                    // Focused is set to disabled too, so clicking into a read-only item does not
                    // show the focused color.
                    aRepositoryItem.AppearanceFocused.Assign(AppearanceDisabled);
                }
            }

            else
            {
                if(aRepositoryItem is RepositoryItemCheckEdit)
                {
                    // Check edits keep a transparent back color, so the text color is the value
                    // that shows whether the normal state is already applied.
                    if(aRepositoryItem.Appearance.ForeColor != AppController.Appearance.Colors.ControlText)
                    {
                        aRepositoryItem.Appearance.BackColor = Color.Transparent;
                        aRepositoryItem.Appearance.ForeColor = AppController.Appearance.Colors.ControlText;
                    }
                }

                else if(aRepositoryItem.Appearance.BackColor != AppearanceNormal.BackColor)
                {
                    aRepositoryItem.Appearance.Assign(AppearanceNormal);
                    aRepositoryItem.AppearanceFocused.Assign(AppearanceFocused);
                }
            }
        }
        #endregion --- Apply settings ---

        #region --- Properties ---

        /// <summary>
        /// Changes the given dictionary and returns that same object. Names that are missing are
        /// skipped, and an empty list leaves the dictionary as it was.
        /// </summary>
        public static IDictionary FilterProperties(IDictionary aProperties, string[] aPropertiesToHide)
        {
            foreach (string propertyToHide in aPropertiesToHide)
            {
                if (aProperties.Contains(propertyToHide)) aProperties.Remove(propertyToHide);
            }
            return aProperties;
        }

        public static IDictionary FilterGeneralProperties(IDictionary aProperties)
        {
            return QualaLinSupport.FilterProperties(aProperties, _generalPropertiesToHide);
        }
        
        public static IDictionary FilterRepositoryItemProperties(IDictionary aProperties)
        {
            return QualaLinSupport.FilterProperties(aProperties, _repositoryItemPropertiesToHide);
        }
        #endregion
    }
}
