/*
 * Stores one user's favorite as a row in a shared application settings table. The row is keyed by
 * user login, application id and the favorites subsection, and the sort key and plugin guid are
 * mapped onto the generic SettingKey and SettingValue columns. New rows take their owner keys from
 * AppController when they are constructed.
 */
using System;
using System.Data;

using QualaLin.NonVisual.Data.BusinessObjects;
using QualaLin.NonVisual.Support;

namespace QualaLin.BusinessObjects.General
{
    public class Favorite : EntityMonitored
    {
        public const string FAVORITES_SECTION_NAME = "favorites"; 

        public Favorite(EntitySet aEntitySet, DataRow aDataRow)
            : base(aEntitySet, aDataRow)
        {
            // Only new rows get the owner keys; rows loaded from the database keep their stored
            // values.
            if (State == DataRowState.Added)
            {
                UserLoginName = AppController.UserName;
                SettingSection = AppController.ActiveApplication.Id;
                SettingSubsection = FAVORITES_SECTION_NAME;
            }
        }

        [RequiredField]
        private string UserLoginName
        {
            get { return (string) this["UserLoginName"]; }
            set { this["UserLoginName"] =(object)value; }
        }

        [RequiredField]
        private string SettingSection
        {
            get { return (string)this["SettingSection"]; }
            set { this["SettingSection"] = (object)value; }
        }

        [RequiredField]
        private string SettingSubsection
        {
            get { return (string)this["SettingSubsection"]; }
            set { this["SettingSubsection"] = (object)value; }
        }

        [RequiredField(FieldName="SettingKey")]
        public Int32 SortKey
        {
            get { return Convert.ToInt32(this["SettingKey"]);}
            // Stored as a zero-padded three-digit string, e.g. 7 is written as "007" and reads
            // back as 7, so text ordering of SettingKey follows numeric order for 0 to 999.
            set { this["SettingKey"] = (object)String.Format("{0:D3}", value); }
        }

        [RequiredField(FieldName="SettingValue")]
        public string PluginGuid
        {
            get { return (string)this["SettingValue"]; }
            set { this["SettingValue"] = value; }
        }

        public string Comment
        {
            // A DBNull column reads as an empty string here, since DBNull.ToString returns an
            // empty string.
            get { return ((object)this["Comment"]).ToString(); }
            set { this["Comment"] = value; }
        }

    }
}
