/*
 * Static lookup data for cars, tracks and rims: several string arrays of identifiers and one
 * dictionary keyed by an identifier plus a letter. Nothing here runs logic; the fields are built
 * once when the class is first touched, and other code reads them. Because the fields are static
 * readonly, only the references are fixed, so array elements and dictionary entries can still be
 * changed at run time and every reader would see the change. The identifiers are plain strings, so
 * any comparison against them depends on exact spelling and case.
 */
using System.Collections.Generic;


/// <summary>
/// A plain holder of static fields. All of its initializers run together on first access to any one
/// of them, so an exception in one (such as a duplicate dictionary key) leaves the whole class
/// unusable afterwards.
/// </summary>
public class AssetsConfig
{

/// <summary>
/// Car ids in lowercase snake case. Some ids are variants of another id with a trailing _a or _v,
/// such as mb_sls_amg and mb_sls_amg_a. These are separate entries, so a check against this list
/// must match the full id. Order does not affect membership, and an array does not reject a
/// repeated id. The CARS_COLORS keys and the RELEASE_NEW_CARS ids without an _r suffix are built
/// from ids listed here.
/// </summary>
public static readonly string[] STOCK_CARS_WHITELIST = new string[]{
"alfa_gt_v6","alfa_8c","agera","barracuda","bmw_135i","bmw_e92",
"bmw_m6","bmw_z4","bmw_e36","camaro","camaro_zl1_1969","chevrolet_camaro_z28_2014",
"ccx","corvette_z06","chevrolet_corvette_1971","corvette_zr1","chrysler_300c","dodge_challenger_392",
"srt_4","viper_gts","dodge_challenger_1970","dodge_chargerrt_1970","ford_focus_rs",
"mustang_boss_429","ford_mustang_boss_302","ford_gt","honda_nsx","infinity_g37",
"mx5","mazda_rx8","mb_a45_amg","mb_sl65_amg","mb_sls_amg",
"mb_c63_amg","nissan_350z","skyline_gtr_r34","gtr_r35","pontiac_firebird_raiii",
"pagani_huayra","saleen_s7","ssc","xkr_s","zonda",
"subaru_brz","golf_gti","subaru_sti_2011","gt500","mini_jcv",
"ruf_ctr3","ruf_rt12r","bmw_m4","audi_r8_v10plus","audi_rs3",
"audi_s5","audi_rs7","impala","pontiac_gto_1970","shelby_gt500_1969",
"ford_fairlane_thunderbolt","chevrolet_chevelle_ss_1970",
"rx7","silvia","toyota_supra_1997","xj220","honda_s2000",
"sti","cadillac_ctsv_2011","viper_acr","dodge_chargersrt_2015","dodge_challengersrt_2015",
"chevrolet_corvette_2014","bmw_m2","tank1","tank2","scirocco",
"clio_v6","renault_megane_rs_2009","mb_s65_amg","audi_tt_2017","jaguar_f_svr",
"ford_gt_2017","mclaren_650s_gt3",
"mclaren_675lt","mclaren_570gt","mclaren_p1","jaguar_cx75",
"jaguar_e_1961",
"bugatti_chiron","mx5_rf","honda_civic","koenigsegg_one","koenigsegg_regera",
"mb_b250","mb_gt3","dodge_dart","mb_gtr","mb_sl65_amg_2013",
"acura_nsx","terracuda","matikainen","mb_sls_amg_a",
"dodge_challenger_1970_a","camaro_zl1_1969_a","chrysler_300c_a","mb_c63_amg_2015",
"skyline_gtr_r34_a","subaru_brz_a","dodge_chargerrt_1970_v","cayman",
"corvette_zr1_2019","porsche_918","mitsu_evo_10","dodge_demon_2018",
"mb_w177","dodge_durango","porsche_911","camaro_zl1_2018",
"lotus_elise260","lotus_311_430","lotus_exige_cup430","lotus_evoragt430",
"chevrolet_corvette_2014_a","nissan_370","ford_focus_2019",
"audi_rs3_2018",
"audi_rs5","audi_sq5","impala_ny","vision",
"r35_nismo","skyline_r32","bmw_m8",
"xbow_gt4","nissan_240sx","ford_mustang_2018","mini_gp"
};

/// <summary>
/// A small subset of STOCK_CARS_WHITELIST: each of these five ids also appears in that list, so
/// using this list instead narrows the set without bringing in unknown ids.
/// </summary>
public static readonly string[] STOCK_CARS_FOR_TESTING = new string[]{
    "alfa_gt_v6","bmw_m4",
    "subaru_brz","golf_gti","subaru_sti_2011"        
};

/// <summary>
/// Mixes ids from STOCK_CARS_WHITELIST with companions ending in _r, for example dodge_durango
/// beside dodge_durango_r. The _r ids are not in STOCK_CARS_WHITELIST, so this list is not a subset
/// of it, and a lookup that requires both lists would reject them. Not every entry has an _r
/// partner: porsche_911, lotus_311_430, lotus_exige_cup430, chevrolet_corvette_2014_a and impala_ny
/// stand alone.
/// </summary>
public static readonly string[] RELEASE_NEW_CARS = new string[]{
	"dodge_durango","dodge_durango_r",
	"porsche_911",
	"lotus_311_430",
	"camaro_zl1_2018","camaro_zl1_2018_r",
	"lotus_elise260","lotus_elise260_r",
	"lotus_exige_cup430",
	"lotus_evoragt430","lotus_evoragt430_r",
	"chevrolet_corvette_2014_a",
	"nissan_370","nissan_370_r",
	"ford_focus_2019","ford_focus_2019_r",
	"audi_rs3_2018","audi_rs3_2018_r",
	"audi_rs5","audi_rs5_r",
	"audi_sq5","audi_sq5_r",
	"impala_ny"
};

/// <summary>
/// Capitalized names rather than snake case. The race entries come in Day and Night pairs that
/// share a stem, such as RaceDockDay and RaceDockNight. Shop, Garage, Customization, DockWork and
/// AugmentedReality have no such variant. The V2 inside two of the stems is part of the name and
/// must be kept when matching.
/// </summary>
public static readonly string[] TRACKS_WHITELIST = new string[]{
	"Shop",
    "Garage","Customization","DockWork","RaceAmsterdamDay","RaceAmsterdamNight",
	"RaceDragStripV2Day","RaceDragStripV2Night",
	"RaceSaltLakeV2Day","RaceSaltLakeV2Night",
	"AugmentedReality","RaceDockDay","RaceDockNight"
};

/// <summary>
/// Rim ids are grouped by prefix: race on its own, then alurad, disk, diskstreet and tec, each
/// followed by a number. The disk, diskstreet and tec numbers run without gaps (1 to 10, 1 to 30
/// and 1 to 51). The alurad numbers skip many values and are not in ascending order, with alurad13
/// listed after alurad17. A rim is recognized only by its exact string, so alurad5 is absent even
/// though alurad4 is present.
/// </summary>
public static readonly string[] RIMS_WHITELIST = new string[]{
	"race", "alurad1","alurad2","alurad3","alurad4","alurad7","alurad8","alurad15",
	"alurad17","alurad13","alurad18","alurad20","alurad22","alurad24","alurad26","alurad28","alurad38",
	"disk1","disk2","disk3","disk4","disk5","disk6",
	"disk7","disk8","disk9","disk10","diskstreet1",
	"diskstreet2","diskstreet3","diskstreet4","diskstreet5","diskstreet6","diskstreet7","diskstreet8",
	"diskstreet9","diskstreet10","diskstreet11","diskstreet12","diskstreet13","diskstreet14","diskstreet15","diskstreet16",
	"diskstreet17","diskstreet18","diskstreet19","diskstreet20","diskstreet21","diskstreet22","diskstreet23","diskstreet24",
	"diskstreet25","diskstreet26","diskstreet27","diskstreet28","diskstreet29","diskstreet30","tec1","tec2",
	"tec3","tec4","tec5","tec6","tec7","tec8","tec9","tec10",
	"tec11","tec12","tec13","tec14","tec15","tec16","tec17","tec18",
	"tec19","tec20","tec21","tec22","tec23","tec24","tec25","tec26",
	"tec27","tec28","tec29","tec30","tec31","tec32","tec33","tec34",
	"tec35","tec36","tec37","tec38","tec39","tec40","tec41","tec42",
	"tec43","tec44","tec45","tec46","tec47","tec48","tec49","tec50",
	"tec51"
};

/// <summary>
/// Each key is a car id plus one uppercase letter, for example camaro_zl1_1969S, and apart from the
/// final entry every id part is in STOCK_CARS_WHITELIST. Because camaro is also a prefix of
/// camaro_zl1_1969, the id is recovered by dropping the last character, not by prefix matching.
/// Each value holds two six-digit hex strings. The default comparer is ordinal and case-sensitive,
/// so camaro_zl1_1969s would miss. The final entry follows neither pattern, so code that walks the
/// whole map meets one non-car entry.
/// </summary>
public static readonly Dictionary<string, string[]> CARS_COLORS = new Dictionary<string, string[]>() { 
{"acura_nsxS" , new string[] {"EFF2F6" , "3D454F"}},
{"ageraB" , new string[] {"7B7B7B" , "9A0000"}},
{"ageraS" , new string[] {"FCFCFC" , "9A0000"}},
{"barracudaB" , new string[] {"000EB3" , "000000"}},
{"barracudaC" , new string[] {"FFFF00" , "000000"}},
{"barracudaD" , new string[] {"FFA800" , "000000"}},
{"barracudaE" , new string[] {"0D6C00" , "000000"}},
{"barracudaF" , new string[] {"000000" , "FFFFFF"}},
{"barracudaS" , new string[] {"A600FF" , "000000"}},
{"bmw_m8S" , new string[] {"ECF1F5" , "327BC0"}},
{"bugatti_chironA" , new string[] {"0D0D0D" , "9E0000"}},
{"bugatti_chironB" , new string[] {"9E0000" , "FFFFFF"}},
{"bugatti_chironC" , new string[] {"242424" , "8B775B"}},
{"bugatti_chironD" , new string[] {"0082C7" , "FFFFFF"}},
{"bugatti_chironE" , new string[] {"080845" , "A6B2B6"}},
{"bugatti_chironS" , new string[] {"08081A" , "0082C7"}},
{"camaroB" , new string[] {"6C6C6C" , "000000"}},
{"camaroC" , new string[] {"950000" , "000000"}},
{"camaroD" , new string[] {"FF4900" , "000000"}},
{"camaroE" , new string[] {"006C01" , "000000"}},
{"camaroF" , new string[] {"000000" , "FFFFFF"}},
{"camaroS" , new string[] {"FFCB00" , "000000"}},
{"camaro_zl1_1969S",new string[] {"0B4AB6","B3B6B5"}},
{"camaro_zl1_1969A",new string[] {"F96A27","A6A9AC"}},
{"camaro_zl1_1969B",new string[] {"F1F1F1","A6A9AC"}},
{"camaro_zl1_1969C",new string[] {"FFFF00","A6A9AC"}},
{"camaro_zl1_1969D",new string[] {"FF4800","A6A9AC"}},
{"camaro_zl1_1969E",new string[] {"00AB01","A6A9AC"}},
{"camaro_zl1_1969F",new string[] {"000000","A6A9AC"}},
{"chevrolet_chevelle_ss_1970B",new string[] {"274229","000000"}},
{"chevrolet_chevelle_ss_1970C",new string[] {"000000","FFFFFF"}},
{"chevrolet_chevelle_ss_1970D",new string[] {"414141","000000"}},
{"chevrolet_chevelle_ss_1970E",new string[] {"002257","FFFFFF"}},
{"chevrolet_chevelle_ss_1970F",new string[] {"FF7A00","000000"}},
{"chevrolet_chevelle_ss_1970S",new string[] {"D8353F","000000"}},
{"chevrolet_corvette_2014J",new string[] {"FFC82E" , "000000"}},
{"dodge_challenger_1970A",new string[] {"498B31","161921"}},
{"dodge_challenger_1970B",new string[] {"FA0606","000000"}},
{"dodge_challenger_1970C",new string[] {"FAE806","000000"}},
{"dodge_challenger_1970D",new string[] {"43026C","FFFFFF"}},
{"dodge_challenger_1970E",new string[] {"FF8605","000000"}},
{"dodge_challenger_1970F",new string[] {"000000","FFFFFF"}},
{"dodge_challenger_1970S",new string[] {"BCFF73","000000"}},
{"dodge_challenger_392A" , new string[] {"88CE1B" , "000000"}},
{"dodge_challenger_392B" , new string[] {"000000" , "FFFFFF"}},
{"dodge_challenger_392C" , new string[] {"939393" , "000000"}},
{"dodge_challenger_392D" , new string[] {"FF5500" , "FFFFFF"}},
{"dodge_challenger_392E" , new string[] {"FFFD00" , "000000"}},
{"dodge_challenger_392F" , new string[] {"CD4134" , "000000"}},
{"dodge_challenger_392G" , new string[] {"DDDDDD" , "000000"}},
{"dodge_challenger_392H" , new string[] {"C10717" , "000000"}},
{"dodge_challenger_392I" , new string[] {"181818" , "4F4F51"}},
{"dodge_challenger_392S" , new string[] {"E6E6E6" , "001772"}},
{"dodge_chargerrt_1970V", new string[] {"A00C0C","C47170"}},
{"dodge_dartA" , new string[] {"DF8625" , "000000"}},
{"dodge_dartC" , new string[] {"9E2123" , "141312"}},
{"dodge_dartD" , new string[] {"0D0D0D" , "FFFFFF"}},
{"dodge_dartS" , new string[] {"B2B1B1" , "000000"}},
{"ford_gtA",new string[] {"797879","B2A9A9"}},
{"ford_gtB",new string[] {"FF5A00","FFFFFF"}},
{"ford_gtC",new string[] {"FFFFFF","000000"}},
{"ford_gtD",new string[] {"FFFF00","000000"}},
{"ford_gtS",new string[] {"FF0000","FFFFFF"}},
{"ford_gt_2017H", new string[] { "292929","FFFFFF"}},
{"ford_mustang_boss_302B",new string[] {"006AD3","161616"}},
{"ford_mustang_boss_302C",new string[] {"00D31B","161616"}},
{"ford_mustang_boss_302D",new string[] {"FF6E00","161616"}},
{"ford_mustang_boss_302E",new string[] {"DD0000","161616"}},
{"ford_mustang_boss_302F",new string[] {"000000","FFFFFF"}},
{"ford_mustang_boss_302S",new string[] {"FFCA00","171717"}},
{"gt500B" , new string[] {"FF9833" , "000000"}},
{"gt500C" , new string[] {"019A85" , "FFFFFF"}},
{"gt500D" , new string[] {"FFFF2E" , "000000"}},
{"gt500E" , new string[] {"00A1FF" , "FFFFFF"}},
{"gt500S" , new string[] {"00AEFF" , "FFFFFF"}},
{"impala_nyS" , new string[] {"6C0D0E" , "FFFFFF"}},
{"koenigsegg_oneS" , new string[] {"D7D7DD" , "232731"}},
{"lotus_311_430S" , new string[] {"3C7D73" , "EFDA5B"}},
{"lotus_elise260S" , new string[] {"C4A05E" , "292622"}},
{"matikainenA" , new string[] {"690000" , "D6D6D6"}},
{"matikainenB" , new string[] {"0F0F0F" , "5479FF"}},
{"matikainenC" , new string[] {"00A8D4" , "0090BF"}},
{"mb_c63_amg_2015S" , new string[] {"ABABAB" , "1E1E1E"}},
{"mb_gt3S" , new string[] {"9EA6AD" , "BDA420"}},
{"mini_jcvB",new string[] {"00006C","FFFFFF"}},
{"mini_jcvC",new string[] {"D2D2D2","000000"}},
{"mini_jcvD",new string[] {"5F4C00","FFFFFF"}},
{"mini_jcvE",new string[] {"000000","FFFFFF"}},
{"mini_jcvS",new string[] {"FC0000","000000"}},
{"mustang_boss_429F",new string[] {"432E2C","655759"}},
{"mustang_boss_429G",new string[] {"5B4824","676C91"}},
{"pagani_huayraA" , new string[] {"151516" , "414242"}},
{"pagani_huayraB" , new string[] {"7D0608" , "2E2E2F"}},
{"pagani_huayraC" , new string[] {"1E2D4B" , "050B15"}},
{"pagani_huayraD" , new string[] {"006B9C" , "B58F44"}},
{"pontiac_firebird_raiiiB",new string[] {"7A7E50","242424"}},
{"pontiac_firebird_raiiiC",new string[] {"FFFFFF","242424"}},
{"pontiac_firebird_raiiiD",new string[] {"FF6900","EAEAEA"}},
{"pontiac_firebird_raiiiE",new string[] {"000000","EAEAEA"}},
{"pontiac_firebird_raiiiF",new string[] {"1C340F","EAEAEA"}},
{"pontiac_firebird_raiiiS",new string[] {"064E79","EAEAEA"}},
{"pontiac_gto_1970B",new string[] {"C82A00","000000"}},
{"pontiac_gto_1970C",new string[] {"000000","FFFFFF"}},
{"pontiac_gto_1970D",new string[] {"F3F3F3","000000"}},
{"pontiac_gto_1970E",new string[] {"FFD400","000000"}},
{"pontiac_gto_1970F",new string[] {"FF6900","000000"}},
{"pontiac_gto_1970S",new string[] {"2D8A5E","E8CA15"}},
{"shelby_gt500_1969B",new string[] {"3683FF","FFFFFF"}},
{"shelby_gt500_1969C",new string[] {"002B00","FFFFFF"}},
{"shelby_gt500_1969D",new string[] {"C40100","FFFFFF"}},
{"shelby_gt500_1969E",new string[] {"000000","FFFFFF"}},
{"shelby_gt500_1969S",new string[] {"FF5C06","FFFFFF"}},
{"sscB",new string[] {"FFFFFF","000000"}},
{"sscC",new string[] {"FF0000","000000"}},
{"sscD",new string[] {"006AFF","000000"}},
{"sscS",new string[] {"F17D00","000000"}},
{"tank1A",new string[] { "E5EEED","2C2E2E"}},
{"tank1B",new string[] {"AE8757","4A3F2E"}},
{"tank1C",new string[] {"FDF8A6","5F593A"}},
{"tank1D",new string[] { "97A759","292E18"}},
{"tank1E",new string[] {"2F5B24","062704"}},
{"tank1S",new string[] {"F3C389","6A4B2B"}},
{"tank2A",new string[] { "EDF1F3","343536"}},
{"tank2B",new string[] {"C69C66","1B140E"}},
{"tank2C",new string[] {"A39A68","17160E"}},
{"tank2D",new string[] { "B3C15F","0F1008"}},
{"tank2E",new string[] {"488437","0B2E07"}},
{"tank2S",new string[] {"F9CD93","19140F"}},
{"terracudaS",new string[] {"7B4D1B","FAC666"}},
{"viper_acrA",new string[] {"2C2C2C","C30000"}},
{"viper_acrB",new string[] {"0192FF","000000"}},
{"viper_acrC",new string[] {"FFFFFF","000000"}},
{"viper_acrD",new string[] {"7EFF35","000000"}},
{"viper_acrE",new string[] {"2C2C2C","66E22B"}},
{"viper_acrS",new string[] {"F00000","000000"}},
{"last_CARS_COLORS_Element" , new string[] {"DONT DELETE!" , "DONTDELETE!"}}
}; 

}
