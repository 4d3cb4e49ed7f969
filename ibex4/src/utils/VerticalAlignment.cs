/*
 * Applies vertical alignment only to blocks that are reference areas: property 94 is read as a
 * string and passed to the Aligner base along with the block's children. Any other block is left
 * alone.
 */
using ibex4.formattingobjects;
using ibex4.interfaces;
using ibex4.logical;

namespace ibex4.utils
{
internal class VerticalAlignmentHelperForFOBlock : Aligner
{
    public void align(FOBlock block)
    {
        if (!(block is AReferenceArea))
        {
            return;
        }
        string align = block.get((short)94).getString(block);
        alignCollection(block, align, block.getFormattedLinesAndBlocksEnumerator());
    }
}

internal class VerticalAlignmentHelperForBlockWithBlockLevelChildren : Aligner
{
    public void align(BlockWithBlockLevelChildren block_w_block_level_children)
    {
        if (!(block_w_block_level_children is AReferenceArea))
        {
            return;
        }
        // A block with no children returns before property 94 is read.
        if (block_w_block_level_children.empty())
        {
            return;
        }
        string align = block_w_block_level_children.get((short)94).getString(block_w_block_level_children);
        alignCollection(block_w_block_level_children, align, block_w_block_level_children.GetEnumerator());

    }
}
}
