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

        /// <summary>
        /// Lets the integrator manage the viewer, so its changes are committed with the entity.
        /// </summary>
        void Initialize(QualaLin.Visual.Core.BusinessObjectIntegrator aBusinessObjectIntegrator);

        /// <summary>
        /// Shows the documents of the given source row (none for null).
        /// </summary>
        void RetrieveEntityDocuments(System.Data.DataRow aSourceDataRow);
    }
}
