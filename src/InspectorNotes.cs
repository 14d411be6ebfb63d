using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Writes hidden notes on the object.
/// </summary>
[System.Serializable]
public class InspectorNotes : MonoBehaviour
{
		/// <summary>
		/// These fields are only stored and serialized; nothing in this class reads them.
		/// </summary>
		public string descriptionText;
	
		/// <summary>
		/// Methods.
		/// </summary>
		public List <string> methodStrings = new List <string> ();
	
		/// <summary>
		/// Object uses this variable to write TODO notes.
		/// </summary>
		public List <string> todoStrings = new List <string> ();	
}
