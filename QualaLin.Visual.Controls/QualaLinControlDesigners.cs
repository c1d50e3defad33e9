/*
 * Design-time designers for the library's editors, list box, label and repository item, each of
 * which rewrites the property list shown in the Visual Studio designer. Every class overrides
 * PostFilterProperties, the designer hook that runs after a component's properties are collected.
 * Each override first runs the incoming dictionary through a shared QualaLinSupport filter and
 * then hands the filter's result to its base designer, so the DevExpress base filtering sees only
 * what the shared filter returned. The repository item designer uses
 * FilterRepositoryItemProperties, and all the other designers use FilterGeneralProperties. This
 * keeps the rule about which properties to show in one place.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Design;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using QualaLin.NonVisual.Support;

namespace QualaLin.Visual.Controls
{
	/// <summary>
	/// Repository items get their own filter, FilterRepositoryItemProperties, instead of the
	/// general one used by the control designers below.
	/// </summary>
	public class RepositoryItemQualaLinDesigner : BaseRepositoryItemDesigner
	{
		protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
		{
			// The argument is evaluated first, so the shared filter runs before the DevExpress
			// base designer applies its own post-filtering to the same dictionary.
			base.PostFilterProperties(QualaLinSupport.FilterRepositoryItemProperties(aProperties));
		}
	}

  /// <summary>
  /// Derives from the plain Windows Forms ControlDesigner, unlike the editor designers that follow,
  /// which derive from the matching DevExpress editor designer.
  /// </summary>
  public class QualaLinLabelDesigner : ControlDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  /// <summary>
  /// From here on, each editor designer derives from its DevExpress counterpart, so that designer's
  /// other design-time behaviour is kept and only the property list is changed.
  /// </summary>
  public class QualaLinCheckEditControlDesigner : CheckEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinButtonEditControlDesigner : ButtonEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinCalcEditControlDesigner : CalcEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinComboBoxEditControlDesigner : ComboBoxEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinDateEditControlDesigner : DateEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinImageComboBoxEditControlDesigner : ImageComboBoxEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinImageEditControlDesigner : ImageEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinLookUpEditControlDesigner : LookUpEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinMemoEditControlDesigner : MemoEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinMemoExEditControlDesigner : MemoExEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinPopupContainerEditControlDesigner : PopupContainerEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  /// <summary>
  /// Derives from BaseSpinEditDesigner, the shared DevExpress spin base, rather than a
  /// spin-specific designer.
  /// </summary>
  public class QualaLinSpinEditControlDesigner : BaseSpinEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinTimeEditControlDesigner : TimeEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  public class QualaLinTextEditControlDesigner : TextEditDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }

  /// <summary>
  /// Derives from BaseListBoxDesigner, so the same general filter covers list box controls as well
  /// as text-style editors.
  /// </summary>
  public class QualaLinListBoxControlDesigner : BaseListBoxDesigner
	{
    protected override void PostFilterProperties(System.Collections.IDictionary aProperties)
    {
      base.PostFilterProperties(QualaLinSupport.FilterGeneralProperties(aProperties));
    }
  }
}
