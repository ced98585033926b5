/// <summary>
/// Integer X/Y constant pairs, each named by a source and a destination area code with _WX/_WY
/// suffixes, plus one Mk001_X/Mk001_Y pair without a destination. Being C# const values, they are
/// copied into the compiled code of each reference, so code in another assembly keeps the old value
/// until it is rebuilt. Several pairs also appear as float literals in the InitNpcData tables.
/// Those tables do not reference these constants, so changing a value here does not move those
/// entries.
/// </summary>
public class WallNpcPos
{
    /// <summary>
    /// Ce001toCe002 (945,575) and Ce001toCe004 (230,280) equal the two positions in
    /// InitNpcDataR3.R3_human_ce001. Ce001toCe003 and Ce001toNo008 equal the two positions in
    /// InitNpcDataR5.R5_human_ce001.
    /// </summary>
    public const int Ce001toCe002_WX = 945;
    public const int Ce001toCe002_WY = 575;
    public const int Ce001toCe003_WX = 1285;
    public const int Ce001toCe003_WY = 590;
    public const int Ce001toCe004_WX = 230;
    public const int Ce001toCe004_WY = 280;
    public const int Ce001toNo008_WX = 1925;
    public const int Ce001toNo008_WY = 345;
    public const int Ce002toCe001_WX = 625;
    public const int Ce002toCe001_WY = 120;
    public const int Ce002toWe001_WX = 400;
    public const int Ce002toWe001_WY = 385;
    public const int Ce002toWe004_WX = 1365;
    public const int Ce002toWe004_WY = 340;
    public const int Ce003toCe001_WX = 275;
    public const int Ce003toCe001_WY = 90;
    /// <summary>
    /// This pair equals the single position in InitNpcDataR4.R4_human_ce003. Ce004toSo001 below
    /// matches R4_human_ce004.
    /// </summary>
    public const int Ce003toNo001_WX = 580;
    public const int Ce003toNo001_WY = 1040;
    public const int Ce004toCe001_WX = 1050;
    public const int Ce004toCe001_WY = 30;
    public const int Ce004toSo001_WX = 445;
    public const int Ce004toSo001_WY = 300;
    public const int No001toCe003_WX = 1440;
    public const int No001toCe003_WY = 280;
    /// <summary>
    /// 135,135 equals the position in InitNpcDataR4.R4_human_no001.
    /// </summary>
    public const int No001toNo002_WX = 135;
    public const int No001toNo002_WY = 135;
    public const int No002toNo001_WX = 1865;
    public const int No002toNo001_WY = 120;
    public const int No002toNo003_WX = 1710;
    public const int No002toNo003_WY = 180;
    public const int No002toNo004_WX = 190;
    public const int No002toNo004_WY = 270;
    public const int No003toNo002_WX = 110;
    public const int No003toNo002_WY = 25;
    public const int No003toNo005_WX = 2945;
    public const int No003toNo005_WY = 530;
    public const int No004toNo002_WX = 2065;
    public const int No004toNo002_WY = 345;
    public const int No004toNo006_WX = 115;
    public const int No004toNo006_WY = 380;
    public const int No005toNo003_WX = 165;
    public const int No005toNo003_WY = 895;
    public const int No005toNo009_WX = 1060;
    public const int No005toNo009_WY = 55;
    public const int No006toNo004_WX = 1265;
    public const int No006toNo004_WY = 245;
    public const int No008toCe001_WX = 145;
    public const int No008toCe001_WY = 45;
    /// <summary>
    /// 965,40 equals the position in InitNpcDataR5.R5_human_no008.
    /// </summary>
    public const int No008toNo009_WX = 965;
    public const int No008toNo009_WY = 40;
    public const int No009toNo005_WX = 1085;
    public const int No009toNo005_WY = 275;
    public const int No009toNo008_WX = 65;
    public const int No009toNo008_WY = 215;
    /// <summary>
    /// 1790,260 appears in both InitNpcDataR3.R3_human_no009 and InitNpcDataR5.R5_human_no009.
    /// No009toNo005 above equals R5_human_no009's other entry.
    /// </summary>
    public const int No009toNo010_WX = 1790;
    public const int No009toNo010_WY = 260;
    public const int No010toNo009_WX = 1375;
    public const int No010toNo009_WY = 60;
    /// <summary>
    /// 315,845 equals the position in InitNpcDataR5.R5_human_no010.
    /// </summary>
    public const int No010toEa002_WX = 315;
    public const int No010toEa002_WY = 845;
    public const int Ea001toEa002_WX = 60;
    public const int Ea001toEa002_WY = 300;
    /// <summary>
    /// 1650,130 equals the position in InitNpcDataR5.R5_human_ea001.
    /// </summary>
    public const int Ea001toEa003_WX = 1650;
    public const int Ea001toEa003_WY = 130;
    public const int Ea002toNo010_WX = 90;
    public const int Ea002toNo010_WY = 215;
    /// <summary>
    /// 2015,25 equals the position in both the R3 and R5 ea002 tables.
    /// </summary>
    public const int Ea002toEa001_WX = 2015;
    public const int Ea002toEa001_WY = 25;
    public const int Ea003toEa001_WX = 60;
    public const int Ea003toEa001_WY = 240;
    public const int So001toCe004_WX = 88;
    public const int So001toCe004_WY = 1445;
    public const int So001toSo002_WX = 1700;
    public const int So001toSo002_WY = 480;
    public const int So002toSo001_WX = 180;
    public const int So002toSo001_WY = 20;
    public const int So002toEx001_WX = 1245;
    public const int So002toEx001_WY = 160;
    public const int We001toCe002_WX = 3325;
    public const int We001toCe002_WY = 135;
    public const int We001toWe003_WX = 335;
    public const int We001toWe003_WY = 350;
    public const int We001toMk001_WX = 60;
    public const int We001toMk001_WY = 290;
    public const int We003toWe001_WX = 870;
    public const int We003toWe001_WY = 125;
    /// <summary>
    /// 525,1440 equals the last entry in InitNpcDataR3.R3_human_we003.
    /// </summary>
    public const int We003toWe004_WX = 525;
    public const int We003toWe004_WY = 1440;
    public const int We004toWe003_WX = 235;
    public const int We004toWe003_WY = 625;
    public const int We004toCe002_WX = 1325;
    public const int We004toCe002_WY = 50;
    /// <summary>
    /// 190,170 equals the first entry of both InitNpcDataR7.R7_human_mk001 and R7_human_mk002. This
    /// is the only pair whose name has no destination area.
    /// </summary>
    public const int Mk001_X = 190;
    public const int Mk001_Y = 170;
}
