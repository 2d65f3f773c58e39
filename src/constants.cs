/*
 * String constants naming the ball, brick shapes and power-ups, so other code refers to them in
 * one place.
 */
using UnityEngine;

public static class Constants {

	public const string basicBrick = "BrickBasic";
	public const string ball = "Ball";
	public const string arrowUpDown = "ArrowUPDown";
	public const string arrowLeftRight = "ArrowLeftRight";
	public const string brickTriangle0 = "BrickTriangle0";
	public const string brickTriangle1 = "BrickTriangle1";
	public const string brickTriangle2 = "BrickTriangle2";
	public const string brickTriangle3 = "BrickTriangle3";
	public const string circle = "BrickCircle";
	public const string octagon = "BrickOcta";
	public const string dollar = "Dollar";
	public const string plus1 = "Plus1";
	/// <summary>
	/// The leading underscore is needed because a C# identifier cannot begin with a digit.
	/// </summary>
	public const string _3way = "3way";

}
