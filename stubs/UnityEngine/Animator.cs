// Stand-in for UnityEngine.Animator (Unity engine): keeps the parameters the scripts set; animates nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		[Serializable]
		class BoolParameter { public string m_Name; public bool m_Value; }

		List<BoolParameter> m_Bools = new List<BoolParameter>();

		public void SetBool(string name, bool value)
		{
			BoolParameter p = m_Bools.Find(b => b.m_Name == name);
			if (p == null) m_Bools.Add(p = new BoolParameter { m_Name = name });
			p.m_Value = value;
		}
	}
}
