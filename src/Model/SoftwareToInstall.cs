/*
 * Data record for one installable application, holding two download URL fields, names,
 * command-line arguments and an isActive value stored as a string.
 */
namespace WDTeenyInstaller.Model
{
    public class SoftwareToInstall
    {

        public string winurl { get; set; }
        public string macurl { get; set; }
        public string appName { get; set; }
        public string appShortName { get; set; }
        public string commandLineArgs { get; set; }
        public string isActive { get; set; }

     
    }
}
