/*
 * Name and options alert pair, the XML-serializable form of one dictionary entry.
 */
using System.Xml.Serialization;

namespace Prog.Alertmanager
{
	public class AlertItems
	{
		public string name;
		
		public OptionsAlert value;
	}
}
