/*
 * Base for page objects; it only stores the EditionContext passed at construction and exposes it
 * read-only.
 */
using System.Drawing.Printing;

namespace Forms.Module.Common.Page
{
	public abstract class PageBase
	{
		private readonly EditionContext m_context;

		public PageBase(EditionContext context)
		{
			m_context = context;
		}

		public EditionContext Context
		{
			get
			{
				return m_context;
			}
		}
	}
}
