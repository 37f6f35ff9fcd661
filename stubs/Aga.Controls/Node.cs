// Stand-in for Aga.Controls.Tree.Node, the node class of the Aga.Controls tree view library,
// which no package registry serves. It holds only what the project's tree nodes use: the
// display text and whether the node is a leaf.
namespace Aga.Controls.Tree
{
    public class Node
    {
        private string _text;

        public Node(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }

        public virtual bool IsLeaf
        {
            get { return false; }
        }
    }
}
