/*
 * Two small formatting objects that each hold one name as a property: a flow name or a region
 * name.
 */
using ibex4.renderer;
using ibex4.constants;

namespace ibex4.formattingobjects.flowmaps
{
    class FOFlowNameSpecifier : FormattingObject
    {
        public FOFlowNameSpecifier(RenderingContext rc):base(rc)
        {
        }
        /// <summary>
        /// The name is stored only by this constructor; the single-argument one leaves the property
        /// unset.
        /// </summary>
        public FOFlowNameSpecifier(RenderingContext rc,string flowName):base(rc)
        {
            setProperty(Properties.flow_name,flowName);
        }
    }
    internal class FORegionNameSpecifier : FormattingObject
    {
        public FORegionNameSpecifier(RenderingContext rc):base(rc)
        {
        }
        public FORegionNameSpecifier(RenderingContext rc,string regionName):base(rc)
        {
            setProperty(Properties.region_name,regionName);
        }
    }
}
