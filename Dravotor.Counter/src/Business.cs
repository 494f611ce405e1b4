/*
 * Counter's business class: inherits BizCore unchanged, adding only a parameterless constructor.
 */
using Dravotor.SuperCore;
namespace Dravotor.Counter
{
    public class Business : BizCore
    {
        public Business() : base()
        {
        }
    }
}
