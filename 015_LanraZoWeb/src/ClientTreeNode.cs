/*
 * Tree node that writes an empty anchor before the standard pre-text, with an id of "a" plus the
 * node Value; for example, Value 42 gives <a id="a42" />.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
namespace LanraZo.Web {
	public class ClientTreeNode : TreeNode {
		public ClientTreeNode(TreeView owner, bool isRoot)
			: base(owner, isRoot) {
		}
		public ClientTreeNode(string name, string value)
			: base(name, value) {
		}

		protected override void RenderPreText(HtmlTextWriter writer) {
			writer.WriteBeginTag("a");
			writer.WriteAttribute("id", "a" + Value);
			writer.Write(" />");
			base.RenderPreText(writer);
		}
	}

}
