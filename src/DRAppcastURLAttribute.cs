/*
 * Assembly-level attribute that carries one appcast URL string, which can be read or replaced
 * through Appcast.
 */
using System;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
public sealed class DRAppcastURLAttribute : Attribute
{
	protected string m_appcast;
	protected Guid instanceGUID;

	public DRAppcastURLAttribute(string appcastURL)
	{
		m_appcast = appcastURL;
		instanceGUID = Guid.NewGuid();
	}

	public string Appcast
	{
		get { return m_appcast; }
		set { m_appcast = value; }
	}

	/// <summary>
	/// A GUID is made for each instance, so TypeId differs between instances instead of being
	/// shared by the class.
	/// </summary>
	public override Object TypeId
	{
		get { return instanceGUID; }
	}
	
	public sealed override string ToString()
	{
		return base.ToString() + "=" + m_appcast;
	}
}
