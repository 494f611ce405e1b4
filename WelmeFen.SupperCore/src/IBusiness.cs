namespace WelmeFen.SupperCore {
	/// IBusiness 
	/// An standard Business interface.<br>
    public interface IBusiness {
    }
}
