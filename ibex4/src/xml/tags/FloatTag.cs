/*
 * Starts a float element by reading its "float" attribute. If the value is "none", or the element
 * sits inside static content, an ordinary block is built instead. Otherwise an anchor is placed
 * according to what is on top of the context stack. Directly in a flow, the anchor goes inside a
 * new wrapper block that the region receives. An inline-capable node takes the anchor directly. A
 * block-only container gets a wrapper block holding the anchor. A float object is then created,
 * linked both ways with the anchor, pushed onto the context, and the rendering context is flagged
 * as using floats.
 */
using System;
using ibex4.collections;
using ibex4.constants;
using ibex4.formattingobjects;
using ibex4.formattingobjects.inline;
using ibex4.interfaces;
using ibex4.logging;
using ibex4.logical;
using ibex4.regions;
using ibex4.renderer;

namespace ibex4.xml.tags
{
    class FloatTag:TagForElementsWhichCanBeBlockOrInline
    {
        public override void start(RenderingContext rc,XMLContext context,GenericMap attrs)
        {
            // This is the default when attrs are empty or have no "float" entry.
            string flt="none";
            if(!GenericMap.empty(attrs))
                flt=attrs.getString("float")??"none";
            FOStaticContent fos=context.getContainingStaticContent();
            // A float in static content is logged and downgraded to a normal block.
            if(fos!=null)
            {
                string err="float element at "+context.getXMLLocation()+" cannot be contained in static-content element";
                Logger.getLogger().info(err);
                flt="none";
            }
            if("none".Equals(flt))
            {
                generateBlockNotFloat(rc,context,attrs);
                return;
            }
            IFloatAnchor fa=null;
            ObjectWithAttributes owa=context.peek();
            if(owa is FOFlow)
            {
                // The wrapper block gets null attributes. It is handed to the containing region,
                // if there is one, as an unpositioned normal block.
                FOBlock fb=new FOBlock(rc);
                FOFloatAnchor_InlineLevel fai=new FOFloatAnchor_InlineLevel(rc);
                fb.setProperties_ZOrder_Parent(null,context,true);
                fb.push_back(fai);
                fai.setParent(fb);
                FORegion reg=context.getContainingRegion();
                if(reg!=null)
                    reg.addUnpositionedNormalBlock(fb);
                fa=fai;
            }
            else if(owa is BlockOrInlineLevelNode)
            {
                BlockOrInlineLevelNode bil=(BlockOrInlineLevelNode)context.peek();
                // If such a node is not an IPushbackInlineChild, fa stays null and the method
                // returns below.
                if(bil.getCanContainInlineLevelChildren())
                {
                    if(bil is IPushbackInlineChild)
                    {
                        IPushbackInlineChild pbc=(IPushbackInlineChild)bil;
                        FOFloatAnchor_InlineLevel fai=new FOFloatAnchor_InlineLevel(rc);
                        fai.setProperties_ZOrder_Parent(attrs,context,true);
                        pbc.push_back(fai);
                        fa=fai;
                    }
                }
                else if(bil is IPushbackBlockChild)
                {
                    IPushbackBlockChild pbc=(IPushbackBlockChild)bil;
                    FOBlock fb=new FOBlock(rc);
                    fa=new FOFloatAnchor_InlineLevel(rc);
                    fb.setProperties_ZOrder_Parent(null,context,true);
                    FOFloatAnchor_InlineLevel fai=new FOFloatAnchor_InlineLevel(rc);
                    fai.setParent(fb);
                    // The anchor's parent is set to the wrapper block before its properties are
                    // applied, and the wrapper is attached to the container only at the end.
                    fai.setProperties_ZOrder_Parent(attrs,context,false);
                    fb.push_back(fai);
                    fa=fai;
                    pbc.push_back(fb);
                }
            }
            // No anchor could be placed, so nothing is pushed for this element.
            if(fa==null)
                return;
            FOFloatBase fof=null;
            // "start" is treated like "left" and "end" like "right". Any other value, for example
            // "center", falls back to a left side float. The raw value is passed on in every case.
            if("left".Equals(flt)||"start".Equals(flt))
                fof=new FOFloat_Side(rc,float_style.left,flt);
            else if("right".Equals(flt)||"end".Equals(flt))
                fof=new FOFloat_Side(rc,float_style.right,flt);
            else if("inside".Equals(flt))
                fof=new FOFloat_Side(rc,float_style.inside,flt);
            else if("outside".Equals(flt))
                fof=new FOFloat_Side(rc,float_style.outside,flt);
            else if("before".Equals(flt))
                fof=new FOFloat_Before(rc,flt);
            else
                fof=new FOFloat_Side(rc,float_style.left,flt);
            if(fof!=null)
            {
                // Attributes inherited from the enclosing flow or static content are added before
                // the element's own attributes are applied.
                AbstractFlowOrStaticContent afos=context.getContainingFlowOrStaticContent();
                if(afos!=null)
                    fof.appendInheritedAttributes(afos);
            }
            fof.setProperties_ZOrder_Parent(attrs,context,false);
            // Raises the float one z level above the value it holds after its properties are
            // applied.
            fof.z_index++;
            fa.setFloat(fof);
            fof.setAnchor(fa);
            ObjectWithAttributes arf=context.getContainingReferenceArea();
            // The float's parent is the containing reference area, not the anchor's parent.
            fof.setParent(arf);
            // Becomes the new context top, so later tags see the float through peek().
            context.push(fof);
            rc.setFloatsUsed(true);
        }
        /// <summary>
        /// The non-float path builds a block with the element's attributes, attaches it to the
        /// current parent through the base class, and pushes it onto the context.
        /// </summary>
        private void generateBlockNotFloat(RenderingContext rc,XMLContext context,GenericMap attrs)
        {
            FOBlock fob=new FOBlock(rc);
            fob.setProperties_ZOrder_Parent(attrs,context,true);
            base.attachChildObjectToParent(context,fob);
            context.push(fob);
        }
    }
}
