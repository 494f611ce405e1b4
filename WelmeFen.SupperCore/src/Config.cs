/*
 * Reads the company name and domain name from the application's appSettings, falling back to
 * built-in defaults when a key is absent. GetCompanyName gives instance access to the same static
 * value through IConfig.
 */
using System;
using System.Configuration;

namespace WelmeFen.SupperCore {
	/// Config 
	/// An Config sample of WelmeFen.SupperCore.<br>
	/// <br> Class Hierarchy</br>
	public class Config : IConfig {
        /// CompanyName
        public static string CompanyName {
            get {
                // AppSettings yields null for a missing key, which selects the default below; a
                // present but empty value is returned as it is.
                Object setting = ConfigurationSettings.AppSettings["CompanyName"];
                if ( setting == null ) {
                    return "ExampleCorp";
                } else {
                    return setting.ToString();
                }
            }
        }

        /// DomainName
        public static string DomainName {
            get {
                Object setting = ConfigurationSettings.AppSettings["DomainName"];
                if ( setting == null ) {
                    return "www.examplecorp.example";
                } else {
                    return setting.ToString();
                }
            }
        }

        /// COnstructor 
        public Config () {
        }

        /// Get the name of the company
        public string GetCompanyName () {
            // Code holding an IConfig gets the same result as Config.CompanyName.
            return CompanyName;
        }
    }
}
