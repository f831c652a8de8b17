/*
 * Global audio settings: default voice, music and effect volumes, an interval, a memory cutoff
 * threshold, and four pool sizes.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
	[Serializable]
	[XmlType("audioconst")]
	public class ConfAudioConst {
		public float voiceVolume;
		public float bgmVolume;
		public float sfxVolume;
		public float bgvInterval;
		public float memoryCutoffThreshold;
		public int lowerPoolSize;
		public int preparePoolSize;
		public int defaultPoolSize;
		public int streamingPoolSize;
	}
}
