/*
 * Maps an audio id to its package and bank names and a flag marking it as voice.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
	[Serializable]
	[XmlType("audio")]
	public class ConfAudio {
		[ID]
		public int id;
		public string pckName;
		public string bnkName;
		public bool isVoice;
	}
}
