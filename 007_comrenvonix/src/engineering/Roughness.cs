/*
 * Holds a maximum roughness, a minimum roughness and a roughness spacing, each set at construction
 * and changeable through setters. No check ties the maximum to the minimum.
 */
namespace com.renvonix.engineering
{
	public class Roughness
	{
		private Roughness
			m_OtherRoughness = null;
		private double 
			m_MaxRoughness, 
			m_MinRoughness, 
			m_RoughnessSpacing;
		
		public Roughness(double maxRoughness, double minRoughness, double roughnessSpacing)
		{
			m_MaxRoughness = maxRoughness;
			m_MinRoughness = minRoughness;
			m_RoughnessSpacing = roughnessSpacing;
		}
		
		public virtual double getMaxRoughness()
		{
			return m_MaxRoughness;
		}
		
		public virtual double getMinRoughness()
		{
			return m_MinRoughness;
		}
		
		public virtual double getRoughnessSpacing()
		{
			return m_RoughnessSpacing;
		}
		
		public virtual void setMaxRoughness(double maxRoughness)
		{
			m_MaxRoughness = maxRoughness;
		}
		
		public virtual void setMinRoughness(double minRoughness)
		{
			m_MinRoughness = minRoughness;
		}
		
		public virtual void setRoughnessSpacing(double roughnessSpacing)
		{
			m_RoughnessSpacing = roughnessSpacing;
		}
		
		/// <summary>
		/// This is a shallow copy: the doubles are duplicated, but the reference to the other
		/// Roughness is shared.
		/// </summary>
		public virtual object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}
		
		public override string ToString()
		{
			return base.ToString();
		}
	}
}
