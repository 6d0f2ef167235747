/*
 * Holds the app's terms-and-conditions text as two complete HTML documents, one Polish and one
 * English, together with a version label. Each document is a verbatim string in which HTML double
 * quotes are written as two apostrophes. A `.Replace("''", "\"")` call turns them back into real
 * double quotes when the field is initialised. Both HTML fields are static and initialised in
 * textual order the first time the type is touched. That conversion therefore runs once per
 * process, and every later read gets the already-converted markup. Because the fields are private,
 * only members of `TermsAndConditions` can hand the markup out.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MobilePhotoKiosk.Models
{
    public static partial class TermsAndConditions
    {

        /// <summary>
        /// Public version label for the terms text, currently "2.5.0". It is a plain static field,
        /// not `const`, so callers read its current value at run time instead of having it compiled
        /// into their own assemblies. It is also not `readonly`, so any code may assign it. When
        /// either HTML document below changes, this is the value that identifies the new wording.
        /// </summary>
        public static string TermsVersion = "2.5.0";

        /// <summary>
        /// Polish terms markup. Its outer body is white, and its wrapper `div` has no padding or
        /// border, so the document sits flush on a white page. Inside the verbatim literal, a pair
        /// of apostrophes stands for one double quote, and the trailing `Replace` restores it. For
        /// example, `vlink=''#954F72''` becomes `vlink="#954F72"`. A triple run such as `''Times
        /// New Roman'''` is replaced left to right into `"Times New Roman"'`, and the leftover
        /// single apostrophe closes the enclosing `style='...'` attribute. Any new text therefore
        /// needs single apostrophes or entities, because a literal pair would turn into a quote.
        /// </summary>
        private static string PolishTerms = @"
<html>

<body lang=EN link=blue vlink=''#954F72'' style=''background-color: white;''>

<div class=''WordSection1'' style=''background: white; padding: 0px; border: 0px solid gray; border-image: none; margin-right: auto; margin-left: auto;''>

<head>
<meta http-equiv=Content-Type content=''text/html; charset=windows-1250''>
<meta name=Generator content=''Microsoft Word 15 (filtered)''>
<style>
<!--
 /* Font Definitions */
 @font-face
	{font-family:''Cambria Math'';
	panose-1:2 4 5 3 5 4 6 3 2 4;}
@font-face
	{font-family:Calibri;
	panose-1:2 15 5 2 2 2 4 3 2 4;}
@font-face
	{font-family:''Segoe UI'';
	panose-1:2 11 5 2 4 2 4 2 2 3;}
@font-face
	{font-family:''Arial Narrow'';
	panose-1:2 11 6 6 2 2 2 3 2 4;}
@font-face
	{font-family:Verdana;
	panose-1:2 11 6 4 3 5 4 4 2 4;}
@font-face
	{font-family:Georgia;
	panose-1:2 4 5 2 5 4 5 2 3 3;}
 /* Style Definitions */
 p.MsoNormal, li.MsoNormal, div.MsoNormal
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
h1
	{margin-top:24.0pt;
	margin-right:0cm;
	margin-bottom:6.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:24.0pt;
	font-family:''Calibri'',sans-serif;}
h2
	{margin-top:18.0pt;
	margin-right:0cm;
	margin-bottom:4.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:18.0pt;
	font-family:''Calibri'',sans-serif;}
h3
	{margin:4.5pt;
	page-break-after:avoid;
	background:white;
	font-size:12.0pt;
	font-family:''Verdana'',sans-serif;}
h4
	{margin-top:12.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:12.0pt;
	font-family:''Calibri'',sans-serif;}
h5
	{margin-top:11.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
h6
	{margin-top:10.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoCommentText, li.MsoCommentText, div.MsoCommentText
	{mso-style-link:''Comment Text Char'';
	margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoTitle, li.MsoTitle, div.MsoTitle
	{margin-top:24.0pt;
	margin-right:0cm;
	margin-bottom:6.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:36.0pt;
	font-family:''Calibri'',sans-serif;
	font-weight:bold;}
p.MsoSubtitle, li.MsoSubtitle, div.MsoSubtitle
	{margin-top:18.0pt;
	margin-right:0cm;
	margin-bottom:4.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:24.0pt;
	font-family:''Georgia'',serif;
	color:#666666;
	font-style:italic;}
a:link, span.MsoHyperlink
	{color:blue;
	text-decoration:underline;}
a:visited, span.MsoHyperlinkFollowed
	{color:purple;
	text-decoration:underline;}
p.MsoCommentSubject, li.MsoCommentSubject, div.MsoCommentSubject
	{mso-style-link:''Comment Subject Char'';
	margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;
	font-weight:bold;}
p.MsoAcetate, li.MsoAcetate, div.MsoAcetate
	{mso-style-link:''Balloon Text Char'';
	margin:0cm;
	margin-bottom:.0001pt;
	font-size:9.0pt;
	font-family:''Segoe UI'',sans-serif;}
p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:36.0pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpFirst, li.MsoListParagraphCxSpFirst, div.MsoListParagraphCxSpFirst
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:0cm;
	margin-left:36.0pt;
	margin-bottom:.0001pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpMiddle, li.MsoListParagraphCxSpMiddle, div.MsoListParagraphCxSpMiddle
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:0cm;
	margin-left:36.0pt;
	margin-bottom:.0001pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpLast, li.MsoListParagraphCxSpLast, div.MsoListParagraphCxSpLast
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:36.0pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
span.CommentTextChar
	{mso-style-name:''Comment Text Char'';
	mso-style-link:''Comment Text'';}
span.BalloonTextChar
	{mso-style-name:''Balloon Text Char'';
	mso-style-link:''Balloon Text'';
	font-family:''Segoe UI'',sans-serif;}
span.CommentSubjectChar
	{mso-style-name:''Comment Subject Char'';
	mso-style-link:''Comment Subject'';
	font-weight:bold;}
.MsoChpDefault
	{font-family:''Calibri'',sans-serif;}
.MsoPapDefault
	{margin-bottom:8.0pt;
	line-height:107%;}
 /* Page Definitions */
 @page WordSection1
	{size:595.3pt 841.9pt;
	margin:70.9pt 70.9pt 70.9pt 70.9pt;}
div.WordSection1
	{page:WordSection1;}
 /* List Definitions */
 ol
	{margin-bottom:0cm;}
ul
	{margin-bottom:0cm;}
-->
</style>

</head>

<body lang=PL link=blue vlink=purple>

<div class=WordSection1>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>REGULAMIN APLIKACJI MOBILE PHOTO KIOSK</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 1</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Definicje</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal style='margin-bottom:0cm;margin-bottom:.0001pt;text-align:
justify;line-height:normal'><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Na
potrzeby Regulaminu wprowadza się następujące definicje:</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator – </span></b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>SAMPLESOFT Sp. J. Nowak i Zielinski, NIP:
123-456-78-90, REGON: 123456789, z siedzibą w 00-001 Przykładowo, ul. Przykładowa
1<span style='color:black'>;</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Aplikacja - </span></b><span style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>aplikacja mobilna “Mobile Photo Kiosk” wydana przez
Administratora i udostępniana Klientom, w celu umożliwienia składania za jej
pomocą zamówień na Produkty Laboratoriów<span style='color:black'>;</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Laboratorium </span></b><span style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif;color:black'>– zakład fotograficzny, laboratorium
fotograficzne lub inna jednostka, udostępniający za pośrednictwem Aplikacji
możliwość składania przez Klientów Zamówień na swoje Produkty;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Klient </span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>– Klient Aplikacji będący klientem Laboratorium; </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Kod QR </span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>– kod kreskowy, na którym zapisane są dane umożliwiające dostęp <a
name=''_Hlk515612174''>do Sklepu prowadzonego przez określone Laboratorium za
pośrednictwem Aplikacji;</a></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>6)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Kod</span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'> – kod numeryczny umożliwiający dostęp do Sklepu prowadzonego
przez określone Laboratorium za pośrednictwem Aplikacji;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>7)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Regulamin</span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'> – regulamin określający zasady działania Aplikacji i korzystania
z niej;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>8)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Usługi Laboratorium</span></b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – usługi świadczone przez
Laboratorium, zamawiane za pośrednictwem Aplikacji przez Klienta;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>9)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Usługi Administratora</span></b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – usługi świadczone za
pośrednictwem Aplikacji przez Administratora na rzecz Klienta;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>10)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Produkt</span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'> – towar lub usługa oferowany Klientowi przez Laboratorium za
pośrednictwem Aplikacji;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>11)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Operator płatności</span></b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – zewnętrzny w stosunku do
Administratora podmiot - Centrum Rozliczeniowe – pośredniczący w&nbsp;rozliczaniu
płatności między Klientem a Laboratorium;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>12)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Regulamin Sklepu</span></b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – regulamin określający zasady,
na jakich Laboratorium prowadzące Sklep realizuje Zamówienia Klientów;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>13)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Sklep </span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>– profil Laboratorium udostępniany przy pomocy Aplikacji, za
pośrednictwem którego możliwe jest składanie zamówień na Produkty Laboratorium;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>14)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Treści </span></b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>– materiały cyfrowe udostępniane przez Klienta dla Laboratorium za
pośrednictwem Aplikacji, w celu wykonania Produktów i realizacji Zamówienia;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>15)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Zamówienie</span></b><span style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif;color:black'> – zamówienie składane za pośrednictwem
Aplikacji przez Klienta na przygotowanie Produktów Laboratorium.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 2</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Postanowienia wstępne</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Niniejszy Regulamin korzystania z Aplikacji określa zasady
korzystania przez Klientów z Aplikacji i składania za jej pośrednictwem
Zamówień. Regulamin określa również zasady świadczenia usług drogą elektroniczną
na rzecz Klientów, za pośrednictwem Aplikacji przez Administratora. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Adres kontaktowy Administratora: Samplesoft Sp. J. Nowak i
Zielinski, 00-001 Przykładowo, ul. Przykładowa 1; </span><a
href=''mailto:pomoc@samplesoft.example''><span style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>pomoc@samplesoft.example</span></a><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'> </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Oprogramowanie, wygląd, układ funkcjonalny, treści i elementy
graficzne Aplikacji (za wyjątkiem treści i elementów graficznych nie
pochodzących od Administratora) oraz  połączone z nim bazy danych stanowią
przedmiot autorskich praw majątkowych lub/i innych praw przysługujących
Administratorowi lub/i innym osobom i podlegają ochronie prawnej.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Niniejszy Regulamin przyjęty został na podstawie obowiązujących
przepisów prawa regulujących działalność świadczoną na jego podstawie, do
których należą w szczególności:</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Ustawa z dnia 16 lipca 2004 r. Prawo telekomunikacyjne (Dz.U. 2017
poz. 1907 t.j.), dalej: „Prawo telekomunikacyjne”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Ustawa o świadczeniu usług drogą elektroniczną z dnia 18 lipca
2002 r. (Dz.U. z 2017 r. poz. 1219 t.j.), dalej: „Ustawa o&nbsp;świadczeniu usług
drogą elektroniczną”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Rozporządzeniem Parlamentu Europejskiego i Rady UE 2016/679 z 27
kwietnia 2016 roku w sprawie ochrony osób fizycznych w związku z przetwarzaniem
danych osobowych i w sprawie swobodnego przepływu takich danych oraz uchylenia
dyrektywy 95/46/WE, dalej „RODO”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>d.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Ustawa z dnia 23 kwietnia 1964 r. Kodeks cywilny (t.j. Dz. U. z
2017 r. poz. 459 z późn. zm.), dalej „Kodeks Cywilny”.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 3</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Wymagania techniczne</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Do użytkowania Aplikacji niezbędne jest posiadanie urządzenia z
dostępem do Internetu (zalecane łącze o przepustowości co najmniej 1/1 Mbps)
oraz wyposażonego w system operacyjny: iOS (min. wersja 10) lub Android (min. wersja
4.4) z&nbsp;zainstalowanymi dostępnymi aktualizacjami. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W celu korzystania z niektórych funkcjonalności Aplikacji niezbędne
może być posiadanie dodatkowego oprogramowania (np. programu obsługującego
format PDF).</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Koszty wynikające z posługiwania się przez Klienta środkami
porozumiewania się na&nbsp;odległość (koszty połączenia z&nbsp;Internetem, SMS,
połączeń telefonicznych) celem skorzystania z Usług Administratora, ponosi
Klient zgodnie z&nbsp;cennikami dostawców, z&nbsp;których usług korzysta.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator dołoży wszelkich starań, aby Aplikacja działała
poprawnie i w pełnej funkcjonalności w każdym czasie, jednakże zastrzega sobie
prawo do czasowego jej wyłączenia (lub jej poszczególnych funkcji) w celu ich
ulepszenia, </span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>dodawania<span
style='color:black'> nowych funkcjonalności lub&nbsp;przeprowadzenia naprawy
bądź konserwacji. Administrator udostępnia Aplikację Klientom w wymiarze 24/7,
z prawem do przerw w godzinach 22 – 8 (UTC+0). Przerwy w świadczeniu Usług
Administratora z przyczyn, o&nbsp;których mowa w&nbsp;§ 3 pkt. 4, nie mogą
stanowić uzasadnienia dla negatywnej oceny wykonania przez Administratora
zobowiązań wynikających z niniejszego Regulaminu.</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator nie dokonuje przeszkolenia Klienta w zakresie
korzystania z&nbsp;poszczególnych funkcjonalności Aplikacji. Klient jest zobowiązany
uczynić to we własnym zakresie, korzystając w szczególności z narzędzi
zamieszczonych w Aplikacji.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>6.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W celu korzystania z Aplikacji konieczne jest udostępnienie
Aplikacji dostępu do: Połączenia WiFi, Internetu, Odczytu danych z kart,
Galerii i zdjęć oraz Aparatu. Odmowa udzielenia dostępu może uniemożliwić
korzystanie z Aplikacji.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 4</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Warunki ogólne</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Instalacja Aplikacji jest nieodpłatna i nie wymaga rejestracji.
Korzystanie z Aplikacji może wymagać udzielenia jej dostępu do określonych funkcjonalności
urządzenia mobilnego oraz Treści na nim zapisanych.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Aby skorzystać z zaawansowanych funkcji, w szczególności aby za
pośrednictwem Aplikacji zamawiać Produkty, wymagane jest:</span></p>

<p class=MsoListParagraphCxSpFirst style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>akceptacja Regulaminu;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>akceptacja Regulaminu Sklepu;</span></p>

<p class=MsoListParagraphCxSpLast style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>podanie danych wymaganych przez Laboratorium w celu złożenia i
realizacji Zamówienia. </span></p>

<p class=MsoNormal style='margin-top:0cm;margin-right:0cm;margin-bottom:0cm;
margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:-14.2pt;
line-height:normal;border:none'><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Klienci
zobowiązani są do przestrzegania zakazu dostarczania przez lub do systemu Aplikacji
treści: </span></p>

<p class=MsoListParagraph style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>powodujących zachwianie pracy lub przeciążenie systemu Aplikacji
lub innych podmiotów biorących bezpośredni lub pośredni udział w świadczeniu
usług drogą elektroniczną;</span></p>

<p class=MsoNormalCxSpFirst style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>mogących naruszać dobra osobiste osób trzecich, prawa autorskie,
prawa własności intelektualnej, tajemnicę przedsiębiorcy lub takich, które będą
w jakikolwiek inny sposób naruszać obowiązujący porządek prawny lub dobre
obyczaje;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>zawierających wirusy komputerowe oraz treści takie jak inne kody
źródłowe, pliki, foldery, programy komputerowe szkodliwe dla systemu Aplikacji;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>d.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>powodujących rozsyłanie niezamówionych przez odbiorców informacji
handlowych lub innych niedozwolonych przez prawo treści.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W przypadkach szczególnych, mających wpływ na bezpieczeństwo lub
stabilność Aplikacji, Administrator ma prawo do czasowego zaprzestania lub
ograniczenia udostępnienia Aplikacji i przeprowadzenia prac konserwacyjnych
mających na celu przywrócenie bezpieczeństwa i stabilności systemu
informatycznego składającego się na całokształt Aplikacji. </span></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>§ 5</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Umowa o korzystanie z
Aplikacji</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Umowa o korzystanie z Aplikacji między Administratorem a Klientem
zostaje zawarta z chwilą dokonania przez niego instalacji Aplikacji. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W celu korzystania z Aplikacji Klient zobowiązany jest do
zaakceptowania Regulaminu i wyrażenia na niego zgody. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W związku z korzystaniem z Aplikacji Klient przekazuje
Administratorowi Treści, w celu przekazania ich do Laboratorium. Administrator
nie wykorzystuje Treści przekazanych przez Klienta w innych celach niż jedynie
w celu udostępnienia ich Laboratorium. Na zlecenie Laboratorium Administrator
może przechowywać przekazane mu przez Klientów Treści, przy czym czas takiego
przechowania nie będzie dłuższych niż 30 dni.</span></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>§ 6</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Zasady składania
Zamówień</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>1.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Administrator
umożliwia Klientom składanie za pośrednictwem Aplikacji Zamówień na Produkty
Laboratorium.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>2.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Zasady
składania oraz realizacji Zamówień, w tym terminu ich realizacji, zasady
rozliczenia płatności itp. określone są w&nbsp;Regulaminie Sklepu.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>3.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>W celu
złożenia Zamówienia, Klient zobowiązany jest do podania Kodu lub zeskanowania
Kodu QR, który przekieruje Klienta do Sklepu Laboratorium, któremu został
przydzielony dany Kod lub Kod QR.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>4.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>W celu
skorzystania z funkcjonalności Sklepu Klient zmuszony jest do zaakceptowania Regulaminu
Sklepu ustalonego przez Laboratorium.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>5.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Laboratorium
może prosić Klienta o wyrażenie zgody na przetwarzanie jego danych w celach
marketingowych. W takim wypadku administratorem danych osobowych jest
Laboratorium a Administrator przetwarza je jedynie na zasadach określonych w
niniejszym Regulaminie. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>6.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Z chwilą
złożenia zamówienia za pośrednictwem Aplikacji, dochodzi do zawarcia umowy
między Klientem a Laboratorium. Administrator nie odpowiada za realizację przez
Laboratorium Zamówień i nie daje gwarancji ich realizacji.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>7.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Administrator
przekazuje Klientowi potwierdzenie złożenia przez niego Zamówienia niezwłocznie
oraz informuje Laboratorium o złożeniu takiego Zamówienia. Dalsza
korespondencja w zakresie złożonego Zamówienia odbywa się pomiędzy Laboratorium
oraz Klientem.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>8.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Administrator
przechowuje historię złożonych Zamówień przez okres 2 lat od dnia ich złożenia
jeśli wynika to z umowy zawartej pomiędzy Administratorem a Laboratorium.  </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 7</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Usługi Administratora</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator świadczy na rzecz Klientów usługi drogą
elektroniczną polegające na udostępnianiu im Sklepu i wszystkich jego funkcjonalności,
które są udostępniane Klientom na zlecenie Laboratorium, w ramach usług
świadczonych na rzecz Laboratorium przez Administratora.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Szczegółowy zakres usług, o których mowa w § 7<b> </b>pkt. 1
stanowi przedmiot odrębnego stosunku prawnego łączącego Laboratorium i Klienta.
</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator nie ponosi odpowiedzialności względem Klienta za
zobowiązania Laboratorium do świadczenia usług na rzecz Klienta za
pośrednictwem Aplikacji, jeżeli ich wykonanie nie jest możliwe ze względu na
brak dostępnej w Aplikacji odpowiedniej funkcjonalności, lub też gdy mimo
istnienia funkcjonalności, Laboratorium nie ma do niej dostępu ze względu na
wybrany pakiet usług, brak uregulowania płatności w odpowiedniej wysokości za
wybrany pakiet usług obejmujący daną funkcjonalność, wygaśnięcie pakietu ze
względu na zaprzestanie korzystania z Aplikacji przez Laboratorium lub
odebranie mu dostępu przez Administratora oraz z innych przyczyn, za które
Administrator nie ponosi odpowiedzialności. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Klient przyjmuje do wiadomości, iż Aplikacja nie stanowi narzędzia
do utrwalania i przechowywania zdjęć, a udostępnienie zdjęć w Aplikacji ma na
celu ułatwienie sprzedaży Produktów oferowanych przez Laboratorium, a nie
przechowywanie zdjęć. <a name=''_Hlk515618100''>Administrator nie gwarantuje, iż
zamieszczone przez Klienta zdjęcia w powyższym okresie będą stale dostępne w Aplikacji
i&nbsp;nie ponosi odpowiedzialności za ich utratę przez Laboratorium lub
Klienta. </a></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator nie ma obowiązku sprawdzania Treści udostępnionych przez
Klientów, jest jednak uprawniony do sprawdzania zdjęć a także do usuwania z Aplikacji
zdjęć sprzecznych z prawem, naruszających prawa osób trzecich, dobra osobiste,
zasady współżycia społecznego lub postanowienia niniejszego regulaminu. O
usunięciu zdjęć lub zamiarze ich usunięcia (według wyboru Administratora)
udostępnionych przez Klienta, Klient zostanie powiadomiony na adres poczty
elektronicznej podany przy składaniu Zamówienia.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 8</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Odpłatność za Produkty</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Wykaz pakietów Produktów oferowanych przez Laboratorium Klientowi
za pośrednictwem Aplikacji, ich szczegółowy zakres, opis oraz ceny, a także
przypadki i warunki przyznawania rabatów stanowią przedmiot odrębnego stosunku
prawnego, łączącego Laboratorium z Klientem.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>2.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Klient
dokonuje płatności za Zamówienie złożone za pośrednictwem Aplikacji, dokonując
wyboru sposobu płatności spośród form udostępnionych przez Laboratorium.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>3.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Aplikacja
 nie pośredniczy w przekazywaniu rachunku lub faktury VAT wystawionej przez Laboratorium
dla Klienta. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 9</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Dane osobowe</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator szanuje dane osobowe Klientów i spełnia wymogi ich
ochrony wynikające z powszechnie obowiązujących przepisów prawa.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W związku z korzystaniem z Aplikacji oraz z funkcjonalności, które
oferuje, Administrator może przetwarzać dane osobowe Klientów i innych osób
zawarte w Treściach udostępnionych przez Klientów jedynie w celach związanych z
korzystaniem z&nbsp;Aplikacji w tym złożenia Zamówienia.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W związku ze świadczeniem Usług, Administrator może zbierać
następujące dane osobowe:</span></p>

<p class=MsoListParagraphCxSpFirst style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>dane
osobowe zawarte w zdjęciach przekazanych przez Klientów;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>dane
osobowe Klientów przekazane w związku ze złożeniem Zamówienia.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Wszystkie
przekazane Administratorowi Dane Osobowe będą przetwarzane przez Administratora
zgodnie z&nbsp;Rozporządzeniem Parlamentu Europejskiego i Rady UE 2016/679 z 27
kwietnia 2016 roku w sprawie ochrony osób fizycznych w związku z&nbsp;przetwarzaniem
danych osobowych i w sprawie swobodnego przepływu takich danych oraz uchylenia
dyrektywy 95/46/WE – czyli właśnie RODO oraz zgodnie z pozostałymi przepisami
obowiązującego prawa w poniższych celach:</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>prawidłowego
wykonania Usługi – przez wykonanie Usługi rozumie się w tym wypadku
przechowanie Danych Klienta przez czas określony w Regulaminie oraz
udostępnienie ich Laboratorium; </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>w
uzasadnionym prawnie interesie Administratora – interes ten polega na ciągłym
podnoszeniu jakości świadczonych Usług, przez zwiększanie bezpieczeństwa
informatycznego Aplikacji.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Administrator
może przekazywać dane osobowe jedynie następującym odbiorcom: podmioty
świadczące usługi na rzecz Administratora z zakresu usług informatycznych,
pracownicy Administratora w&nbsp;granicach upoważnienia do przetwarzania danych
osobowych w określonym celu i w ramach konkretnej czynności przetwarzania,
osoby świadczące na rzecz Administratora usługi na podstawie odrębnych umów. </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>6.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Dane
o których mowa w § 9 pkt. 3 lit. a. będą przechowywane wyłącznie na potrzeby
realizacji zamówienia oraz przez okres 2&nbsp;lat po jego złożeniu.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>7.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Klient
w każdym czasie ma prawo dostępu do treści swoich danych oraz ich poprawiania i
sprostowania oraz – w zakresie wynikającym z przepisów - do usunięcia (prawo do
bycia zapomnianym), ograniczenia przetwarzania, wniesienia sprzeciwu wobec ich
przetwarzania, ma też prawo do żądania przeniesienia danych do innego
administratora. Klientom przysługuje również prawo do wniesienia skargi do
organu nadzorczego właściwego dla przetwarzania – od 25 maja 2018 r. Prezesa
Urzędu Ochrony Danych Osobowych.  </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>8.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Administrator
zobowiązuje się do:</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>podjęcia
wszelkich rozsądnych działań, aby dane osobowe, które są nieprawidłowe w
świetle celów ich przetwarzania, zostały niezwłocznie usunięte lub sprostowane;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>przechowywania
danych osobowych w formie umożliwiającej identyfikację osoby, której dane
dotyczą przez okres nie dłuższy, niż jest to niezbędne do celów, w których dane
te są przetwarzane; chyba że będą one przetwarzane wyłącznie do celów
archiwalnych w interesie publicznym, do celów badań naukowych lub historycznych
lub do celów statystycznych;</span></p>

<p class=MsoListParagraphCxSpLast style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>przetwarzania
danych osobowych w sposób zapewniający odpowiednie bezpieczeństwo, w&nbsp;tym
ochronę przed niedozwolonym lub niezgodnym z prawem przetwarzaniem oraz
przypadkową utratą, zniszczeniem lub uszkodzeniem, za pomocą odpowiednich
środków technicznych i organizacyjnych.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 10</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Odpowiedzialność Administratora</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator ponosi odpowiedzialność za niewykonanie lub
nienależyte wykonanie zobowiązań względem Klienta, w&nbsp;szczególności za
świadczenie Usług Administratora w sposób sprzeczny z Regulaminem, o ile jego
działanie jest zawinione i umyślne.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator nie ponosi odpowiedzialności za niewykonanie lub
nienależyte wykonanie przez Laboratorium lub Klienta zobowiązań wynikających z
łączącego ich na podstawie odrębnej umowy stosunku prawnego a także za
naruszenia przez Klientów lub osoby trzecie autorskich praw osobistych i
majątkowych. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator nie ponosi odpowiedzialności za wykonanie lub
nienależyte wykonanie zobowiązania przez Laboratoria świadczące swoje usługi na
rzecz Klientów. Wszelkie roszczenia wynikające z niewykonania lub nienależytego
wykonania zobowiązania przez poszczególne Laboratoria należy dochodzić
bezpośrednio od tych Laboratoriów. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 11</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Postępowanie reklamacyjne</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W razie niezadowalającej jakości Usług świadczonych przez
Administratora lub przez inne podmioty w jego imieniu, bądź też w przypadku
niewykonania lub nienależytego wykonania przez Administratora zobowiązań
względem Klientów, Klient uprawniony jest do zgłoszenia reklamacji.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Reklamacje należy zgłaszać, wysyłając e-mail na adres: </span><a
href=''mailto:pomoc@samplesoft.example''><span style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>pomoc@samplesoft.example</span></a><span style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'> wpisując w temacie
wiadomości określenie „reklamacja”, lub pisemnie na adres: Samplesoft Sp. J.
Nowak i Zielinski, 00-001 Przykładowo, ul. Przykładowa 1.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Prawidłowo złożona reklamacja powinna zawierać co najmniej
następujące dane:</span></p>

<p class=MsoListParagraph style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>oznaczenie Laboratorium (numer nadanego mu Kodu lub nazwę),</span></p>

<p class=MsoNormalCxSpFirst style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>zwięzły opis zgłaszanych uwag i zastrzeżeń.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Reklamacje rozpatrywane są przez Administratora niezwłocznie, nie
później niż w terminie 14 dni.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W przypadku reklamacji odnoszących się do realizacji Zamówień
składanych Laboratoriom, należy zgłaszać je bezpośrednio Laboratorium na adresy
wskazane w regulaminie świadczenia usług przez Laboratorium.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 12</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Zmiana Regulaminu</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator zastrzega sobie prawo do dokonywania zmian
Regulaminu w każdym czasie, jeżeli zmiana jest wymagana przepisami
obowiązującego prawa, a także w&nbsp;celu poprawy jakości lub&nbsp;rozszerzenia
zakresu świadczonych Usług Administratora.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Wszelkie zmiany Regulaminu zostaną podane do wiadomości Klienta
poprzez zamieszczenie nowej treści Regulaminu w&nbsp;Aplikacji, która wchodzi w
życie po upływie 14 dni od dnia następnego po dniu jej ogłoszenia w Aplikacji. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Jeżeli Klient nie zgadza się na warunki określone w nowym
Regulaminie, od chwili uzyskania ma prawo zaprzestać korzystania z Aplikacji. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>§ 13</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>Postanowienia końcowe</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Regulamin jest dostępny w Aplikacji w każdym czasie w sposób
pozwalający na jego utrwalanie i kopiowanie przez Klientów.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>W sprawach nieuregulowanych Regulaminem zastosowanie znajdują
powszechnie obowiązujące przepisy prawa polskiego.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Wszelkie spory pomiędzy Administratorem i Klientem rozstrzygane
będą przez sąd według właściwości ogólnej.</span></p>

</div>

</body>

</html>

".Replace("''", "\"");
        /// <summary>
        /// English terms markup, converted by the same `''`-to-`"` replacement as the Polish field
        /// above. It differs in the outer styling: a light-gray page background and a white wrapper
        /// with 30px padding and a 6px gray border. The wrapper is centred with auto margins and
        /// capped at 1024px wide, so the text appears as a bounded panel on wide screens.
        /// Apostrophes in the prose, such as `App's` or `Shop's`, are single characters, so the
        /// replacement leaves them alone. Quoted words are written as `&amp;quot;` entities rather
        /// than apostrophe pairs for the same reason.
        /// </summary>
        private static string EnglishTerms = @"
<html>

<body lang=EN link=blue vlink=''#954F72'' style=''background-color: lightgray;''>

<div class=''WordSection1'' style=''background: white; padding: 30px; border: 6px solid gray; border-image: none; margin-right: auto; margin-left: auto; max-width: 1024px;''>

<head>
<meta http-equiv=Content-Type content=''text/html; charset=windows-1250''>
<meta name=Generator content=''Microsoft Word 15 (filtered)''>
<style>
<!--
 /* Font Definitions */
 @font-face
	{font-family:''Cambria Math'';
	panose-1:2 4 5 3 5 4 6 3 2 4;}
@font-face
	{font-family:Calibri;
	panose-1:2 15 5 2 2 2 4 3 2 4;}
@font-face
	{font-family:''Segoe UI'';
	panose-1:2 11 5 2 4 2 4 2 2 3;}
@font-face
	{font-family:''Arial Narrow'';
	panose-1:2 11 6 6 2 2 2 3 2 4;}
@font-face
	{font-family:Verdana;
	panose-1:2 11 6 4 3 5 4 4 2 4;}
@font-face
	{font-family:Georgia;
	panose-1:2 4 5 2 5 4 5 2 3 3;}
 /* Style Definitions */
 p.MsoNormal, li.MsoNormal, div.MsoNormal
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
h1
	{margin-top:24.0pt;
	margin-right:0cm;
	margin-bottom:6.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:24.0pt;
	font-family:''Calibri'',sans-serif;}
h2
	{margin-top:18.0pt;
	margin-right:0cm;
	margin-bottom:4.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:18.0pt;
	font-family:''Calibri'',sans-serif;}
h3
	{margin:4.5pt;
	page-break-after:avoid;
	background:white;
	font-size:12.0pt;
	font-family:''Verdana'',sans-serif;}
h4
	{margin-top:12.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:12.0pt;
	font-family:''Calibri'',sans-serif;}
h5
	{margin-top:11.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
h6
	{margin-top:10.0pt;
	margin-right:0cm;
	margin-bottom:2.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoCommentText, li.MsoCommentText, div.MsoCommentText
	{mso-style-link:''Comment Text Char'';
	margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoTitle, li.MsoTitle, div.MsoTitle
	{margin-top:24.0pt;
	margin-right:0cm;
	margin-bottom:6.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:36.0pt;
	font-family:''Calibri'',sans-serif;
	font-weight:bold;}
p.MsoSubtitle, li.MsoSubtitle, div.MsoSubtitle
	{margin-top:18.0pt;
	margin-right:0cm;
	margin-bottom:4.0pt;
	margin-left:0cm;
	line-height:107%;
	page-break-after:avoid;
	font-size:24.0pt;
	font-family:''Georgia'',serif;
	color:#666666;
	font-style:italic;}
a:link, span.MsoHyperlink
	{color:blue;
	text-decoration:underline;}
a:visited, span.MsoHyperlinkFollowed
	{color:purple;
	text-decoration:underline;}
p.MsoCommentSubject, li.MsoCommentSubject, div.MsoCommentSubject
	{mso-style-link:''Comment Subject Char'';
	margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:0cm;
	font-size:10.0pt;
	font-family:''Calibri'',sans-serif;
	font-weight:bold;}
p.MsoAcetate, li.MsoAcetate, div.MsoAcetate
	{mso-style-link:''Balloon Text Char'';
	margin:0cm;
	margin-bottom:.0001pt;
	font-size:9.0pt;
	font-family:''Segoe UI'',sans-serif;}
p.MsoListParagraph, li.MsoListParagraph, div.MsoListParagraph
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:36.0pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpFirst, li.MsoListParagraphCxSpFirst, div.MsoListParagraphCxSpFirst
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:0cm;
	margin-left:36.0pt;
	margin-bottom:.0001pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpMiddle, li.MsoListParagraphCxSpMiddle, div.MsoListParagraphCxSpMiddle
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:0cm;
	margin-left:36.0pt;
	margin-bottom:.0001pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
p.MsoListParagraphCxSpLast, li.MsoListParagraphCxSpLast, div.MsoListParagraphCxSpLast
	{margin-top:0cm;
	margin-right:0cm;
	margin-bottom:8.0pt;
	margin-left:36.0pt;
	line-height:107%;
	font-size:11.0pt;
	font-family:''Calibri'',sans-serif;}
span.CommentTextChar
	{mso-style-name:''Comment Text Char'';
	mso-style-link:''Comment Text'';}
span.BalloonTextChar
	{mso-style-name:''Balloon Text Char'';
	mso-style-link:''Balloon Text'';
	font-family:''Segoe UI'',sans-serif;}
span.CommentSubjectChar
	{mso-style-name:''Comment Subject Char'';
	mso-style-link:''Comment Subject'';
	font-weight:bold;}
.MsoChpDefault
	{font-family:''Calibri'',sans-serif;}
.MsoPapDefault
	{margin-bottom:8.0pt;
	line-height:107%;}
 /* Page Definitions */
 @page WordSection1
	{size:595.3pt 841.9pt;
	margin:70.9pt 70.9pt 70.9pt 70.9pt;}
div.WordSection1
	{page:WordSection1;}
 /* List Definitions */
 ol
	{margin-bottom:0cm;}
ul
	{margin-bottom:0cm;}
-->
</style>

</head>

<body lang=PL link=blue vlink=purple>

<div class=WordSection1>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>TERMS AND CONDITIONS OF MOBILE PHOTO
KIOSK APP</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 1</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Definitions</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal style='margin-bottom:0cm;margin-bottom:.0001pt;text-align:
justify;line-height:normal'><span lang=EN-US style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>For the purposes of the Terms and Conditions, the
following definitions are introduced:</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>1)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator</span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – SAMPLESOFT Sp. J. Nowak i
Zielinski, VAT ID: PL1234567890, REGON: 123456789, with headquarters in&nbsp;Przykladowo
00-001, Przykladowa 1, Poland;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>2)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>App - </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>mobile app “Mobile Photo Kiosk” issued by
the Administrator and made available to Customers, in order to enable them to
place orders for Photo Lab Products<span style='color:black'>;</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>3)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Photo Lab - </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>photographic studio, photo lab
or other entity that provides via the App the ability to place orders by
Customers for the Photo Lab’s Products;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>4)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Customer - </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>user of the App who is a
Customer of a Photo Lab; </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>5)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>QR Code </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>– <a name=''_Hlk515612174''>bar
code on which data is stored that enables access to a Shop operated by a
specific Photo Lab through the App;</a></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>6)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Code</span></b><span lang=EN-US style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif;color:black'> – numeric code enabling access to a Shop
operated by a specific Photo Lab through the App;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>7)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Terms and Conditions - </span></b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>terms and
conditions defining the principles of the App's operation and use;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>8)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Photo Lab Services</span></b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'> – services provided by a
Photo Lab, ordered through the App by a Customer;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>9)<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Administrator Services</span></b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'> –
services provided via the App by the Administrator to Customer;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>10)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Product</span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – product or service offered to
a Customer by a </span><span lang=EN-US style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>Photo Lab <span style='color:black'>via the App;</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>11)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Payment
Operator</span></b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>
– external entity in relation to the Administrator – a Settlement Center – an
intermediary in the settlement of payments between a Customer and a Photo Lab;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>12)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Shop’s Terms and Conditions </span></b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>– terms
and conditions specifying the rules on which the Photo Lab fulfills Orders
placed by Customers </span><span lang=EN-US style='font-size:8.0pt;font-family:
''Segoe UI'',sans-serif'>through<span style='color:black'> the App;</span></span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>13)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Shop </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>– </span><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Photo Lab profile
made available via the App, through which it is possible to place orders for
Photo Lab Products;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>14)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Content </span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>– digital materials made
available by a Customer to a Photo Lab via the App, for the purpose of
providing Products and fulfilling the Order;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>15)<span style='font:7.0pt ''Times New Roman'''>
</span></span></b><b><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Order</span></b><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'> – an order placed via the App
by a Customer for the purpose of preparing Products by the Photo Lab for the
Customer.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 2</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Initial Provisions</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>These Terms and Conditions of Using the App define the rules
governing the way in which the Customers may use the App and place orders
through it. These Terms and Conditions also determine the rules for the
provision of electronic services to Customers, rendered by the Administrator
through the App. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator's address details: Samplesoft Sp. J. Nowak i
Zielinski, 00-001 Przykladowo, Przykladowa 1, Poland; </span><a
href=''mailto:support@samplesoft.example''><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>support@samplesoft.example</span></a><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>
</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The software, design, layout, content and graphics of the App (except
for the content and graphics not coming from the Administrator), as well as the
databases combined with it, are the subject of copyright and/or other rights of
the Administrator and/or other persons and are protected by the law.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>These Terms and Conditions have been adopted on the basis of the
applicable legal provisions governing the activities provided under these Terms
and Conditions, which include in particular:</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Telecommunications Law Act of 16 July 2004 (Journal of Laws of
2017, item 1907, consolidated text), hereinafter referred to as:
“Telecommunications Law”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Act of 18 July 2002 on Provision of Electronic Services (Journal
of Laws of 2017, item 1219, consolidated text), hereinafter referred to as:
“Act on Provision of Electronic Services”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Regulation (EU) 2016/679 of the European Parliament and of the
Council of 27 April 2016 on the protection of natural persons with regard to
the processing of personal data and on the free movement of such data, and
repealing Directive 95/46/EC, hereinafter referred to as “GDPR”;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>d.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Act of 23 April 1964 the Civil Code (consolidated text, Journal of
Laws of 2017, item 459, as amended), hereinafter referred to as “Civil Code”.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 3</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Technical requirements</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In order to use the App, a device with an Internet access (a
throughput of at least 1/1 Mbps is recommended) and equipped with the following
operating system: iOS (min. version 10) or Android (min. version 4.4) with the
available updates installed is essential. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In order to use some of the functionalities of the App, an
additional software (for example, a program which supports PDF format) may be
necessary).</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The costs arising from the use of the means of distance
communication (the cost of the Internet connection, SMS, telephone calls) for
the purpose of the Customer availing the services of the Administrator shall be
borne by the Customer, according to the tariff of the Customer’s provider.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator will make every effort to ensure that the App
works correctly and is fully functional at all times. However, it reserves the
right to temporarily disable it (or its individual functions) in order to
improve it, add new functionalities or carry out repair or maintenance works.
The administrator provides the customers with the App 24/7, reserving the right
to interrupt the service between 22 – 8 (UTC +0). The interruptions in the
provision of the services by the Administrator for the reasons referred to in
§3 point 4 cannot constitute grounds for a negative assessment of the
performance of the obligations arising from these Terms and Conditions by the
Administrator.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator does not provide Customer training with respect
to various functionalities of the App. The Customer is obliged to conduct such
training on their own, using, in particular, the tools contained in the App.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>6.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>For the purpose of using the App, it is necessary to provide the
App with an access to: WiFi connection, Internet connection, card data reading,
Gallery and photos and Camera. A refusal to grant the access may prevent the
use of the App.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 4</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>General
Terms</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The installation of the App is free of charge and requires no
registration. The use the App may require granting access to specific
functionalities of the mobile device and the content stored in it.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>To take advantage of the advanced features, especially to order
products through the App, the following are required:</span></p>

<p class=MsoListParagraphCxSpFirst style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>a.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>acceptance
of the Terms and Conditions;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>b.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>acceptance
of the Shop’s Terms and Conditions;</span></p>

<p class=MsoListParagraphCxSpLast style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>c.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>provision
of the data required by the Photo Lab in order to submit and complete the order.
</span></p>

<p class=MsoNormal style='margin-top:0cm;margin-right:0cm;margin-bottom:0cm;
margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:-14.2pt;
line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Customers are obliged to comply with the ban on delivering the
following content by or to the App system: </span></p>

<p class=MsoListParagraph style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>causing a failure or overload of the App system or of any other
entities directly or indirectly involved in the provision of services by electronic
means;</span></p>

<p class=MsoNormalCxSpFirst style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>violating personal rights of third parties, copyright,
intellectual property rights, business confidentiality or breaching the public
order and good morals;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>containing software viruses, and content such as additional source
codes, files, folders and programs harmful for the App;</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>d.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>disseminating unsolicited commercial information or other content
prohibited by law.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In special cases affecting the safety or stability of the App, the
Administrator has the right to temporarily stop or limit the availability of
the App and carry out maintenance work to restore the security and stability of
the information system composing the entirety of the App. </span></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>§ 5</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Agreement for the use
of the App</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Agreement for the use of the App between the Administrator and
the Customer shall be concluded at the moment the App is installed by the
Customer. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In order to use the App, the customer is obliged to accept the
Terms and Conditions and express their consent to them. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In connection with using the App, the Customer transmits to the
Administrator the Contents to be passed to the Photo Lab. The Administrator
does not use the Contents provided by the Customer for any other purposes than
making them available to the Photo Lab. At the request of the Photo Lab, the
Administrator may store the Contents provided by the Customers, with the time
of such storage no longer than 30 days.</span></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>§ 6</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The rules for placing
Orders</span></b></p>

<p class=MsoNormalCxSpMiddle align=center style='margin-bottom:0cm;margin-bottom:
.0001pt;text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>1.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The
Administrator enables Customers to submit Orders for Photo Lab Products via the
App.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>2.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The rules
for submission and realization of Orders, including the date of their
realization, rules for settling payments, etc. are set in the Shop’s Terms and
Conditions.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>3.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>To place
an Order via the App, a Customer is obliged to provide a Code or scan a QR
Code, which will redirect the Customer to the Photo Lab Shop assigned to the
given Code or QR Code.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>4.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>To take
advantage of the Shop's functionality, a Customer must accept the Terms and
Conditions set by the Photo Lab (Shop’s Terms and Conditions).</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>5.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>A Photo
Lab may ask a Customer for permission to process his or her personal data for
marketing purposes. In this case, the Photo Lab is the administrator of
Customer’s personal data. The Administrator (Samplesoft) processes this
personal data only on the terms set in this Terms and Conditions. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>6.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Upon
placing an order through the App, the agreement between the Customer and the
Photo Lab is concluded. The Administrator is not responsible for the
implementation of Orders by the Photo Lab and does not guarantee Order
fulfilment.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>7.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The Administrator
provides the Customer with confirmation of the Order immediately and informs
the Photo Lab about the submission of the Order. Further correspondence
regarding the placed Order takes place between the Photo Lab and the Customer.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>8.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The Administrator
stores a record of submitted Orders for a period of 2 years from the date of
submission in each case where an agreement has been concluded between the
Administrator and a Photo Lab.  </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<b><span lang=EN-US style='font-size:8.0pt;line-height:107%;font-family:''Segoe UI'',sans-serif;
color:black'><br clear=all style='page-break-before:always'>
</span></b>

<p class=MsoNormal><b><span lang=EN-US style='font-size:8.0pt;line-height:107%;
font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 7</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Services rendered by
the Administrator</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator provides the Customers with electronic services
consisting in giving access to the Shop and all its functionalities available
to the Customers on behalf of the Photo Lab, as part of the services rendered
to the Lab by the Administrator.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The detailed scope of the services referred to in §7<b> </b>point
1 is the subject of a separate legal relationship between the Photo Lab and the
Customer. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator shall not be liable to the Customer for the
commitments of the Photo Lab to provide services to the Customer through the
App if their provision is not possible due to the unavailability of the
appropriate functionality in the App or if, despite the existence of such
functionality, the Photo Lab does not have access to it due to the chosen
service package, lack of payment at the appropriate rate for the selected
service package including the functionality, expiry of the package due to the
cessation of the use of the App by the Photo Lab or the withdrawal of access by
the Administrator, as well as for other reasons, for which the Administrator
does not bear responsibility. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><a name=''_Hlk515618100''><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>4.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>The
Customer acknowledges that the App does not constitute an instrument for
preserving and storing photos and sharing photos in the App is aimed at
facilitating the sale of products offered by the Photo Lab, and not storing the
images. The Administrator does not guarantee that the photos placed by the
Customer in the above period will be permanently available in the App and shall
not be liable for their loss to the Photo Lab or the Customer. </span></a></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator is not obliged to check the Content provided by
Customers. It is, however, entitled to check the photos and to remove from the
App any images which are unlawful, infringe the rights of third parties or
personality rights, the principles of social coexistence or the provisions of
these Terms and Conditions. The Customer will be notified about the removal of
the photos they provided or the intention to remove them (at the
Administrator's discretion) by e-mail to the address given when placing the
order.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>§ 8</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>Payment
for the Products</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal;border:none'><b><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The list of the Product packages offered by the Photo Lab to the
Customer through the App, their detailed scope, description and prices, as well
as the cases in which, and the conditions under which, discounts are granted,
are the subject of a separate legal relationship between the Photo Lab and the
Customer.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>2.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>The
Customer shall pay for the order they have placed through the App, by selecting
the payment method from among the forms made available by the Photo Lab.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;background:white;border:none'><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>3.<span
style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp; </span></span><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>The
App does not mediate in the transfer of the bill or invoice issued by the Photo
Lab to the Customer. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 9</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Personal data</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator respects the personal data of the Customers and
meets the requirements of their protection arising from the generally
applicable laws.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In connection with the use of the App and the functionalities it
offers, the Administrator can process the personal data of the Customers and
other persons included in the Contents provided by the Customers only for
purposes connected with the use of the App, including placing an order.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In connection with the provision of the Services, the
Administrator may collect the following personal information:</span></p>

<p class=MsoListParagraphCxSpFirst style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>personal
data contained in the photos provided by Customers;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>personal
data of the Customers provided in connection with the placement of an Order.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>All
the personal data made available to the Administrator will be processed by the
Administrator in accordance with the Regulation of the European Parliament and
of the Council (EU) 2016/679 of 27 April 2016 on the protection of individuals
with regard to personal data processing and on the free movement of such data
as well as the repeal of Directive 95/46/EC (referred to as GDPR) and in
accordance with other relevant provisions of the applicable law in the
following purposes:</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>proper
execution of the Service – &quot;the execution of the service&quot; in this
context refers to the storage of the Customer data for the time specified in
the Terms and Conditions and making them available to the Photo Lab; </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>legitimate
interest of the Administrator – the interest consists in the constant
improvement of the quality of the services provided by improving the
information security of the App.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The
Administrator may transfer the personal data only to the following recipients:
entities providing information technology services on behalf of the
Administrator; the Administrator staff within the limits of the authorization
to process personal data for a specific purpose and as part of a specific
processing operation; persons providing services to the Administrator on the
basis of separate agreements. </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>6.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>Data
referred to in section 3 letter (a) will be stored for the sole purpose of
processing the order and for a period of 2 years after its submission.</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>7.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The
Customer has a right to access their personal data at any time, as well as to
correct or rectify them, and, to the extent stipulated by valid laws, to delete
them (the right to be forgotten), and to limit or oppose their processing. They
also have the right to request the transfer of the data to another
Administrator.   Customers also have the right to complain to a supervisory
authority responsible for processing - from May 25, 2018, it is the President
of the Office for Personal Data Protection.  </span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.2pt;line-height:normal'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif'>8.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>The
Administrator undertakes to:</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>take
all reasonable steps to ensure that the personal data which are incompatible
with the purpose for processing are immediately deleted or corrected;</span></p>

<p class=MsoListParagraphCxSpMiddle style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>retain
the personal data in a form which permits the identification of the data
subject for a period no longer than necessary for the purposes for which the
data are processed; unless they are to be processed solely for archival
purposes in the public interest, for scientific or historical research or for
statistical purposes;</span></p>

<p class=MsoListParagraphCxSpLast style='margin-top:0cm;margin-right:0cm;
margin-bottom:0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;
text-indent:-14.15pt;line-height:normal'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>c.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>process
personal data in a manner ensuring adequate security, including the protection
against unauthorized or unlawful processing and accidental loss, destruction or
damage, by means of appropriate technical and organizational measures.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 10</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>The Responsibility of the
Administrator</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator shall be liable for non-performance or improper
performance of obligations towards the Customer, in particular for the
provision of the Services of the Administrator in a manner inconsistent with
the Terms and Conditions, as long as the action is culpable and deliberate.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator shall not be responsible for non-performance or
improper performance of the obligations on the part of the Photo Lab or the
Customer, arising from their legal relationship resulting from a separate
agreement, nor for any infringements of moral rights and copyrights by the
Customers or third parties. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator shall not be liable for the performance or
improper performance of the obligation by the Photo Labs providing services to
Customers. Any claims arising from non-performance or improper performance of
an obligation by an individual Photo Lab should be pursued against the Photo
Lab directly. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 11</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Complaint Procedure</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>In the event of an unsatisfactory quality of service provided by
the Administrator or by other entities on its behalf, or in the event of
non-performance or improper performance of the obligations to the Customer on
the part of the Administrator, the Customer is entitled to file a complaint.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Complaints shall be made by sending an email to the following
address: </span><a href=''mailto:support@samplesoft.example''><span lang=EN-US
style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif'>support@samplesoft.example</span></a><span
lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>,
with the term &quot;complaint&quot; typed in the subject line of the message,
or in writing to the following address: Samplesoft Sp. J. Nowak i Zielinski,
00-001 Przykladowo, Przykladowa 1, Poland.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>A properly filed complaint should include at least the following
information:</span></p>

<p class=MsoListParagraph style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>a.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>the designation of the Photo Lab (its Code or name),</span></p>

<p class=MsoNormalCxSpFirst style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:1.0cm;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.15pt;line-height:normal;border:none'><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif;color:black'>b.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>a concise description of the comments and reservations made.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>4.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The complaints are dealt with immediately by the Administrator, no
later than within 14 days.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>5.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Complaints related to the implementation of the Order placed with
the Photo Labs should be filed directly to the Photo Lab, to the addresses
indicated in the Photo Lab’s Terms and Conditions.</span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 12</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Amendments to the Terms and Conditions</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Administrator reserves the right to modify the Terms and
Conditions at any time, if the amendment is required by the applicable law, as
well as in order to improve the quality or extend the scope of services
provided by the Administrator.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Customers will be notified about any amendments to these Terms
and Conditions by the placement of the new content of the Terms and Conditions
in the App, which will enter into force within 14 days from the day following
the day of its publication in the App. </span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Customer who does not agree to the provisions of the new Terms
and Conditions has the right to stop using the App from the moment of being
notified. </span></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>§ 13</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>Final Provisions</span></b></p>

<p class=MsoNormal align=center style='margin-bottom:0cm;margin-bottom:.0001pt;
text-align:center;line-height:normal'><b><span lang=EN-US style='font-size:
8.0pt;font-family:''Segoe UI'',sans-serif'>&nbsp;</span></b></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>1.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>The Terms and Conditions are available in the App at any time in a
manner allowing for recording and copying by the Customers.</span></p>

<p class=MsoNormalCxSpMiddle style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>2.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Any issues not covered by these Terms and Conditions shall be
subject to the current binding laws of the Republic Poland.</span></p>

<p class=MsoNormalCxSpLast style='margin-top:0cm;margin-right:0cm;margin-bottom:
0cm;margin-left:14.2pt;margin-bottom:.0001pt;text-align:justify;text-indent:
-14.2pt;line-height:normal;border:none'><span lang=EN-US style='font-size:8.0pt;
font-family:''Segoe UI'',sans-serif;color:black'>3.<span style='font:7.0pt ''Times New Roman'''>&nbsp;&nbsp;&nbsp;
</span></span><span lang=EN-US style='font-size:8.0pt;font-family:''Segoe UI'',sans-serif;
color:black'>Any dispute between the Administrator and the Customer shall be
settled by the courts according to general.</span></p>

</div>

</body>

</html>

".Replace("''", "\"");
    }
}
