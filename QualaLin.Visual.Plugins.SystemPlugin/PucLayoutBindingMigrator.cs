using System;
using System.ComponentModel;
using QualaLin.BusinessObjects.General;
using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.Visual.Controls;
using QualaLin.Visual.Core;

namespace QualaLin.Visual.Plugins.SystemPlugin
{
   public partial class PucLayoutBindingMigrator : PluggableUserControlBase
   {
      // *****************************************************************************************************
      public PucLayoutBindingMigrator()
      {
         InitializeComponent();
      }

      // *****************************************************************************************************
      private void PucLayoutBindingMigrator_Loading(object sender, CancelEventArgs e)
      {
         // Migration runs every time the control loads; bindings already migrated are skipped.
         MigrateLayouts();
      }

      // *****************************************************************************************************
      private void MigrateLayouts()
      {
         DatabaseSession lTargetSession = new DatabaseSession();

         // Starts from an empty set so that every binding becomes a new definition; existing
         // definitions are never updated, and bindings that already have one are skipped.
         LayoutDefinitionManager lDefinitionManager = new LayoutDefinitionManager(lTargetSession);
         LayoutDefinitionSet lDefinitions = (LayoutDefinitionSet)lDefinitionManager.BlankEntitySet;

         //
         // Pull all LayoutBindings from Database
         //
         LayoutBindingSet lBindings = (LayoutBindingSet) new LayoutBindingManager(lTargetSession).GetAll();

         foreach (LayoutBinding lBinding in lBindings)
         {
            if (lDefinitionManager.GetLayoutDefinitionForApplication(lBinding.Name, lBinding.ApplicationName) != null)
               continue;
            // Each binding produces exactly one definition holding exactly one presentation.
            LayoutDefinition lDefinition = (LayoutDefinition)lDefinitions.AddNew();
            LayoutPresentation lPresentation = (LayoutPresentation)lDefinition.Presentations.AddNew();

            //
            // For now assume SYSTEM, a grid layout
            //
            lPresentation.LayoutCategory = LayoutCategoryEnum.Grid;

            //
            // Set Definition Info
            //
            lDefinition.Name = lBinding.Name;
            // An empty query statement is not copied, so the definition keeps its default.
            lDefinition.ApplicationName = lBinding.ApplicationName;

            // 
            // Copy Entity Query
            //
            if (lBinding.Query.QueryStatement.Length > 0)
               lDefinition.QueryStatement = lBinding.Query.QueryStatement;

            //
            // Copy appropriate layout from LayoutBinding
            //
            if (lBinding.IsPresentationExists)
            {
               // Set SYSTEM layout
               LayoutPresentationUser lOldPresentation = lBinding.Presentation["SYSTEM"];
               // Only the SYSTEM presentation of a binding is carried over; any others it holds
               // are dropped.
               lPresentation.PresentationXml = lOldPresentation.LayoutXml;
               
               // Custom fields are stored in the presentation's Tag only when present, so empty
               // strings do not overwrite the default.
               if (lOldPresentation.CustomFieldsXml.Length > 0)
                  lPresentation.Tag = lOldPresentation.CustomFieldsXml;
            }
         } // for

         // All definitions are saved in one call after the loop, and any errors are raised
         // afterwards as a single ApplicationException carrying the collected messages.
         lDefinitions.PersistChanges(true);
         if (lDefinitions.HasErrors)
            throw new ApplicationException(lDefinitions.GetErrorsMessage());
      }

 

      // *****************************************************************************************************
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

   }
}
