using System;
using EnvDTE80;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Text;

namespace SyvoRix.VS10X.Common
{
	#region DteAdapter
	/// <summary>Gives the automation object of the Visual Studio that holds a text buffer</summary>
	public class DteAdapter
	{
		#region Constructor

		/// <summary>Construct a new instance of the DteAdapter class</summary>
		/// <param name="textBuffer">The text buffer of the view that asks; there is one Visual Studio for all buffers</param>
		public DteAdapter(ITextBuffer textBuffer)
		{
			try
			{
				DTE2 = Package.GetGlobalService(typeof(EnvDTE.DTE)) as DTE2;
			}
			catch (Exception ex)
			{
				Xout.LogExc(ex);
			}
		}

		#endregion

		#region Public Properties

		/// <summary>The running Visual Studio's automation object, null when there is none</summary>
		public DTE2 DTE2 { get; private set; }

		#endregion
	}
	#endregion
}
