// Stand-in for TextMesh Pro: a text holds only its colour.
using UnityEngine;

namespace TMPro
{
	public class TMP_Text : MonoBehaviour
	{
		public Color color = Color.white;
	}
}
