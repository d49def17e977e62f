/*
 * LVO holds a level's creator, name, stars and play count; LevelObject is an empty component.
 */
using UnityEngine;

public class LVO : Object {
	
	public string uname		= "dummyUname";
	public string	levelname ="dummyLeveName";
	public int	stars      =5;
	public string played      ="111";
	
}

public class LevelObject : MonoBehaviour {
	
}
