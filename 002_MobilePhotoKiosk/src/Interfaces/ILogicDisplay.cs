/*
 * Declares read-only screen metrics that an implementation supplies: pixel and logical sizes,
 * native size, scale factors, font scale and a height-margin flag.
 */
namespace MobilePhotoKiosk.Interfaces
{
    public interface ILogicDisplay
    {
        int Width { get; }
        int Height { get; }

        float LogicWidth { get; }
        float LogicHeight { get; }

        float FontScale { get; }
       
        int NativeWidth { get; }
        int NativeHeight { get; }
        float Scale { get; }
        float NativeScale { get; }

        bool IgnoreHeightMargin { get; }
    }
}
