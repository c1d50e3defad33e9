namespace QualaLin.Visual.Plugins.SystemPlugin
{
   partial class PucLayoutBindingMigrator
   {
      private System.ComponentModel.IContainer components = null;

      // *****************************************************************************************************
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // PucLayoutBindingMigrator
         // 
         this.Name = "PucLayoutBindingMigrator";
         this.Loading += new System.ComponentModel.CancelEventHandler(this.PucLayoutBindingMigrator_Loading);
         this.ResumeLayout(false);
      }
   }
}
