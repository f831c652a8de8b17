/*
 * Base for templates with a visual presentation; their display info is the presentation's Name.
 */
using CALTAVIA;
using Unique;

namespace Metadata
{
    public abstract class RenderableObjectTemplate : DisplayInfoTemplate
    {
        public PresentData present = new PresentData();

        public override string GetDisplayInfo()
        {
            return present.Name;
        }
    }
}
