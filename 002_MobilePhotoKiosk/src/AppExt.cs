/*
 * Replaces each {program_name} placeholder in a string with App.ProgramName.
 */
using System;

public static class AppExt
{
    public static string ToAppName(this string str) => str.Replace("{program_name}", MobilePhotoKiosk.App.ProgramName);
}
