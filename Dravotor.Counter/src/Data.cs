/*
 * Counter's data class; SuperCore's Data is fully qualified, since plain Data here would name this
 * class.
 */
using Dravotor.SuperCore;
namespace Dravotor.Counter
{
    public class Data : Dravotor.SuperCore.Data
    {        
        public Data():base()
        {
        }
    }
}
