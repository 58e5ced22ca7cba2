// Stand-in for the pocket device's soft input panel, which can't be had off the device: it only keeps the Enabled flag and tells of its changes.
using System;
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel : Component
	{
		private bool m_enabled;

		public event EventHandler EnabledChanged;

		public InputPanel( IContainer container )
		{
			container.Add( this );
		}

		public bool Enabled
		{
			get { return m_enabled; }
			set
			{
				if ( m_enabled != value )
				{
					m_enabled = value;
					if ( EnabledChanged != null )
					{
						EnabledChanged( this, EventArgs.Empty );
					}
				}
			}
		}
	}
}
