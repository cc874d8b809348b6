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
    }
}
