/// <summary>
/// Enumerations for scene actions, image formats, animal kinds and animal behaviour states.
/// </summary>
public enum ActionTypes
{
	colorObject,
	rotation,
	translate,
	playSound,
	rotateTo,
	animation,
}

public enum IMGFormat
{
	Tga,
	Jpg,
}

public enum TypesOfAnimals
{
	Spiders,
	Rabbits,
}

public enum animalBehaviour
{
	stop,
	walk,
	fight,
	die,
}
