/// <summary>
/// AI_Script under the name that carsController_Script asks for on Enemy_AICar04 and Enemy_AICar05.
/// </summary>
public class AI_Script3 : AI_Script
{
}
