using System;

namespace WelmeFen.SupperCore {
	/// Exception 
	/// An Exception cath base class. <br>
	/// <br> Class Hierarchy</br>
	public class Exception : System.Exception {
        /// <summary>
        /// Carries no message or inner exception; only the type distinguishes it.
        /// </summary>
        public Exception () {
        }
    }
}
