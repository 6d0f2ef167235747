/// <summary>
/// String helpers that fill the {program_name} and {terms} placeholders, and prefix an error
/// number, for example 7 and "x" give "E0007x".
/// </summary>
public static class AppExt
{
  public static string ToAppName(this string str)
  {
    return str.Replace("{program_name}", MobilePhotoKiosk.App.ProgramName);

  }
  public static string ToKeywords(this string str)
  {
    return str.Replace("{terms}", "T&C");
  }
  public static string ToErrorId(this string str, int errorNo)
  {
    return string.Format("E{0:D4}{1}", errorNo, str);
  }
}
