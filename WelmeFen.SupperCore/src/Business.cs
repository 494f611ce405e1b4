namespace WelmeFen.SupperCore {
	/// Business 
	/// An application sample of Business.<br>
	/// <br> Class Hierarchy</br>
	public class Business : IBusiness {
        /// COnstructor 
        public Business () {
        }
    }
}
