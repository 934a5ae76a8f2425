/*
 * Keeps the layout's theme as a set of color names and stylesheet file names that one method
 * switches together between a light set and a dark set.
 */
namespace Galriza.WebAssembly.Shared;

public partial class MainLayout
{
    
        /// <summary>
        /// These starting values match the light branch of OnChangeTheme, so the layout begins in
        /// light theme.
        /// </summary>
        private string ColorTheme = "light";
        private string colorFooter = "dark";
        private string radzenTheme = "default-base.css";
        private string styleTheme = "startbootstrap-styles-light.css";
        private string siteTheme = "site-light.css";
        private string syncFusionTheme = "bootstrap5.css";

        /// <summary>
        /// True selects the light set and false the dark set; in both, the footer color is the
        /// opposite of the page color.
        /// </summary>
        private void OnChangeTheme(bool switchToLight)
        {
            if (switchToLight)
            {
                ColorTheme = "light";
                colorFooter = "dark";
                radzenTheme = "default-base.css";
                styleTheme = "startbootstrap-styles-light.css";
                siteTheme = "site-light.css";
                syncFusionTheme = "bootstrap5.css";
            }
            else
            {
                ColorTheme = "dark";
                colorFooter = "light";
                radzenTheme = "dark-base.css";
                styleTheme = "startbootstrap-styles-dark.css";
                siteTheme = "site-dark.css";
                syncFusionTheme = "bootstrap5-dark.css";
            }
        }
    
}
