namespace WelmeFen.SupperCore {
	/// IConfig 
	/// An standard Config interface.<br>
	/// <br> Class Hierarchy</br>
    public interface IConfig {
        /// Get Company Name
        string GetCompanyName ();
    }
}
