/*
 * Data record carrying a single version value as a string.
 */
namespace WDTeenyInstaller.Model
{
    public class softwareVersion
    {

        public string version { get; set; }

   
    }
}
