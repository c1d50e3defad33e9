using System;
using QualaLin.NonVisual.Data.BusinessObjects;

namespace QualaLin.Visual.Controls
{
    /// <summary>
    /// A document storage viewer that is bound to a source table by its Guid, with display and
    /// editing options.
    /// </summary>
    public interface IEntityDocumentsViewer : QualaLin.Visual.Core.IEntityDocumentStorage
    {
        Guid SourceDataTableGuid { get; set; }
        bool IsEditable { get; set; }
        DocumentsViewerStyleEnum Style { get; set; }
        QualaLinControlBorderType BorderType { get; set; }
        QualaLin.Visual.Core.IAppHost AppHost { get; set; }
        string Caption { get; set; }
        bool IsConfirmAfterDocumentAdded { get; set; }
    }
}
