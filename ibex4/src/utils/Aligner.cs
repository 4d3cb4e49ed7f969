/*
 * Shifts the in-flow children of a container down so that the last one ends at the container's
 * bottom ("after") or halfway there ("center"). Any other alignment value, or having no in-flow
 * children, leaves them unchanged. A shared selector first removes absolutely positioned block
 * containers, and only the last remaining child sets the distance. The enumerator overload also
 * subtracts that child's space_after, while the list overload does not. A distance that is not
 * positive moves nothing, so content taller than the container is never pulled upward.
 */
using ibex4.collections;
using ibex4.interfaces;
using ibex4.logical;

namespace ibex4.utils
{
    internal abstract class Aligner
    {
        /// <summary>
        /// The enumerator is read once into a new list; a null enumerator does nothing.
        /// </summary>
        protected void alignCollection(ObjectWithAttributes container, string align, System.Collections.IEnumerator enumerator)
        {
            if (enumerator == null)
            {
                return;
            }
            GenericList blocks_in_flow = new GenericList();
            ListSelector selector = Selectors.selector_excl_abs_pos_block_containers;
            while (enumerator.MoveNext())
            {
                object o = enumerator.Current;
                if (selector.include_in_subset(o))
                {
                    blocks_in_flow.push_back(o);
                }
            }

            if (blocks_in_flow == null || blocks_in_flow.empty())
            {
                return;
            }

            if ("after".Equals(align) || "center".Equals(align))
            {
                int amount = container.content_block_progression_dimension;

                ObjectWithAttributes last_o = (ObjectWithAttributes) blocks_in_flow.last_untyped();
                int lastv = last_o.allocation_offset_top_edge + last_o.allocation_block_progression_dimension;
                amount -= lastv;
                // Only this overload subtracts space_after: a container 500 high and a last child
                // ending at 300 with space_after 20 give 180 for "after".
                amount -= last_o.space_after;

                if ("center".Equals(align))
                {
                    // Integer division truncates, so 181 becomes 90 for "center".
                    amount /= 2;
                }
                // Every in-flow child moves by the same amount, so the gaps between them are kept.
                if (amount > 0)
                {
                    foreach (ObjectWithAttributes belt in blocks_in_flow)
                    {
                        belt.allocation_offset_top_edge += amount;
                    }
                }
            }
        }

        protected void alignCollection(ObjectWithAttributes container, string align, IReadOnlyList blocks)
        {
            if (GenericList.empty(blocks))
            {
                return;
            }
            IReadOnlyList blocks_in_flow = blocks.subset(Selectors.selector_excl_abs_pos_block_containers);

            if (blocks_in_flow == null || blocks_in_flow.empty())
            {
                return;
            }

            if ("after".Equals(align) || "center".Equals(align))
            {
                int amount = container.content_block_progression_dimension;

                ObjectWithAttributes last_o = (ObjectWithAttributes) blocks_in_flow.last_untyped();
                int lastv = last_o.allocation_offset_top_edge + last_o.allocation_block_progression_dimension;
                // Here a container 500 high and a last child ending at 300 give 200 for "after"
                // and 100 for "center".
                amount -= lastv;

                if ("center".Equals(align))
                {
                    amount /= 2;
                }
                if (amount > 0)
                {
                    foreach (ObjectWithAttributes belt in blocks_in_flow)
                    {
                        belt.allocation_offset_top_edge += amount;
                    }
                }
            }
        }
    }
}
