using UnityEngine;


namespace IxroNia{
	/// <summary>
	/// Values start at 1, so the default zero of an unset GameLanguages field matches no language.
	/// </summary>
	public enum GameLanguages{
		
		Russian = 1,	// name of language 	
		English	= 2 	// name of language  
		
	}
	
	
}
