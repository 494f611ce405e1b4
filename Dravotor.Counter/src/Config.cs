/*
 * Counter's configuration class: inherits ConfigCore unchanged, adding only a parameterless
 * constructor.
 */
using Dravotor.SuperCore;
namespace Dravotor.Counter
{
    public class Config:ConfigCore
    {
        public Config() : base()
        {
        }
    }
}
