using System.Configuration;

namespace NORNEREN.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono takes user-scoped values only from user.config and passes over the ones that the
            // application's config file gives, so those are made the defaults here.
            ClientSettingsSection section = ConfigurationManager.GetSection("userSettings/NORNEREN.Properties.Settings") as ClientSettingsSection;
            if (section == null)
                return;
            foreach (SettingElement element in section.Settings)
            {
                SettingsProperty property = Properties[element.Name];
                if (property != null && element.Value.ValueXml != null)
                    property.DefaultValue = element.Value.ValueXml.InnerText;
            }
        }

        public override void Save()
        {
            // Mono writes a value that was never read or never set as an empty string, which the next start
            // reads instead of the default (SQL_Mode "" for "MSSQL"), so each value is set to what it reads as.
            foreach (SettingsPropertyValue value in PropertyValues)
                value.PropertyValue = value.PropertyValue;
            base.Save();
        }
    }
}
