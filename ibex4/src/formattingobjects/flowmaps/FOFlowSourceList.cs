/*
 * Keeps an ordered list of flow name specifiers and answers whether a given flow name matches any
 * of them by comparing it with each specifier's flow_name property.
 */
using System;
using ibex4.collections;
using ibex4.constants;
using ibex4.renderer;

namespace ibex4.formattingobjects.flowmaps
{
    class FOFlowSourceList : FormattingObject
    {
        private GenericList _flowNameSpecifiers=new GenericList();

        public FOFlowSourceList(RenderingContext rc):base(rc)
        {
        }

        public void push_back(FOFlowNameSpecifier spec)
        {
            _flowNameSpecifiers.push_back(spec);
        }

        public GenericList getFlowNameSpecifiers()
        {
            return _flowNameSpecifiers;
        }

        public bool getMapsThisFlowName(string flow_name)
        {
			// An empty list matches nothing.
			if(GenericList.empty(_flowNameSpecifiers))
				return false;
			foreach(FOFlowNameSpecifier fnn in _flowNameSpecifiers)
			{
				string specified_name=fnn.get(Properties.flow_name).getSpecifiedWithUnits();
				// An exact, case-sensitive match on the specified text. If the list is non-empty,
				// a null flow_name throws here.
				if(flow_name.Equals(specified_name))
                {
                    return true;
                }
			}
			return false;
        }
    }
}
