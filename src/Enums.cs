/// <summary>
/// Unity serializes enum fields by their numeric value, so reordering members changes saved
/// choices.
/// </summary>
public class Enums {
	public enum Players{
		Player,
		Player2
	}
	
	//Diferentes tipos de movimentos que um player pode ter
	public enum MovementType{
		AllDirections,
		OnlyHorizontal,
		OnlyVertical
	};

	//Grupos de buttons que est„o dispon√≠veis para um jogador
	public enum KeyGroups{
		ArrowKeys,
		WASD
	};

	public enum Axes{
		X,
		Y
	}

	public enum Directions {
		Up,
		Right,
		Down,
		Left
	}

	public enum Targets {
		ThisObject,
		ObjectThatCollided
	}
}
