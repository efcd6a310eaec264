/*
 * Extends the standard design property list with one extra BOM property, added in the constructor
 * after the base constructor has run.
 */
namespace com.renvonix.BOM
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/renvonix/BOM/IBOMTableConstants;")]
	public class BOMProperties : com.renvonix.engineering.StandardDesignProperties, IBOMTableConstants
	{	
		public BOMProperties()
		{
			properties.add(new com.renvonix.engineering.EngineeringProperty("ID_E6E51E08_2427_446C_968B_26372EA765C4", 0, 12));
		}
	}
}
