// Stand-in for Standard Assets' AICharacterControl, which no registry serves: it keeps its target.
using UnityEngine;

namespace UnityStandardAssets.Characters.ThirdPerson
{
	public class AICharacterControl : MonoBehaviour
	{
		public Transform target;

		public void SetTarget(Transform target)
		{
			this.target = target;
		}
	}
}
