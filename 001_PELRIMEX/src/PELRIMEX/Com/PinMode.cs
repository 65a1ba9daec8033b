/*
 * Choices for pinning: none, or one of the four edges.
 */
namespace PELRIMEX.Com {
public enum PinMode { None, Left, Right, Top, Bottom }

}
