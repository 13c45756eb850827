// Stand-in for Unity's UnityEngine.Behaviour: a component that can be switched on and off (OnEnable/OnDisable).
namespace UnityEngine
{
	public class Behaviour : Component
	{
		[SerializeField] bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (destroyed || owner == null || !owner.activeInHierarchy) return;
				if (value) Engine.Awaken(this);
				else Engine.Call(this, "OnDisable");
			}
		}
	}
}
