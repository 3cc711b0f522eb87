/*
 * Stores the settings for a brake measurement in one shared instance. It holds a table of rows per
 * vehicle and brake type, the current choices (registration period, vehicle, lever, launch, brake
 * type and language), and localized name lists for those choices. Most setters check their input
 * and then call setCurrParams, which copies from the table the rows for the chosen vehicle and
 * period into three slots, one per brake type. The force and efficiency getters then index those
 * rows by brake, launch, lever and date. getVehicleNames must run before getVehNameListIdx or
 * setVehNameListIdx, because both compare against the list it builds. It should run again after
 * the period or language changes.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// The numeric value is the first index into maxAcceptForce in getMaxAccetableForce. Values of 2 or
/// more are reset to FOOT by the launch getter and setter.
/// </summary>
public enum LAUNCH_TYPE_ENUM
{
    LAUNCH_TYPE_FOOT = 0,
    LAUNCH_TYPE_HAND = 1
};

/// <summary>
/// The numeric value is the second index into maxAcceptForce. Values of 2 or more are reset to
/// PEDAL by the lever getter and setter.
/// </summary>
public enum LEVER_TYPE_ENUM
{
    LEVER_TYPE_PEDAL = 0,
    LEVER_TYPE_LEVER = 1
};

public enum METHOD_TYPE_ENUM
{
    METHOD_TYPE_A = 0,
    METHOD_TYPE_B = 1
};

/// <summary>
/// Values 0 to 3 index efficiencyCoef and match the keys built by getRegDatesNames. The last value
/// switches the vehicle list and the table rows to keys 13 to 30.
/// </summary>
public enum FIRST_REG_DATE_ENUM
{
    REG_DATE_BIS_1993 = 0,
    REG_DATE_VON_1_1_1994_BIS_31_12_1998 = 1,
    REG_DATE_VON_1_1_1999_BIS_27_7_2010 = 2,
    REG_DATE_NACH_28_7_2010 = 3
};

/// <summary>
/// Values 0 to 2 match the currParams slots, the second element of vehsParams keys, and the keys of
/// getBrakeTypeList.
/// </summary>
public enum BRAKE_TYPE_ENUM
{
    SERVICE_BREAK = 0,
    PARKING_BREAK = 1,
    EMERGENCY_BREAK = 2,
    ALL_BREAKS = 3
};

/// <summary>
/// Values 0 to 6 select the column of every localized name table. setLang replaces 7 or more with
/// EN, so US and jp are shown in English.
/// </summary>
public enum LANGUAGE
{
    PL = 0,
    EN = 1,
    GE = 2,
    ES = 3,
    SI = 4,
    RO = 5,
    BG = 6,
    US = 7,
    jp = 8
};

// efficiency coefficient for 
// 1. the vehicle's registration date first
// 2. vehicle category

// mesurement procedure parameters
public class ProcParams
{
    /// <summary>
    /// Each list is created on first request, then cleared and refilled on every call to its
    /// getter. The same dictionary instance is returned each time, so a caller holding it sees
    /// later rebuilds.
    /// </summary>
    public Dictionary<int, String> vehNameList;
    public Dictionary<int, String> regDateList;
    public Dictionary<int, String> leverTypeList;
    public Dictionary<int, String> launchTypeList;
    public Dictionary<int, String> brakeTypeList;

    /// <summary>
    /// Built once during type initialization through the private constructor and exposed through
    /// Instance.
    /// </summary>
    private static readonly ProcParams m_instance = new ProcParams();

    public MeasProcParams[] measProcParams;

    // structure of current procedure parameters (efficiency coefficient, launch max force)
    private MeasProcParams[] currParams;

    /// <summary>
    /// Each key is a two-element array {vehicle key, brake type index}. The code reads the table
    /// only by enumerating it and comparing those elements, never by key lookup.
    /// </summary>
    public Dictionary<int[], MeasProcParams> vehsParams;

    private LANGUAGE lang;

    /// <summary>
    /// This is a position in the current vehicle list, not a table key. setCurrParams adds 13 to it
    /// in the post-2010 period, so position 7 then means key 20.
    /// </summary>
    private int vehNameListIdx;
    private FIRST_REG_DATE_ENUM regDateIdx;
    private LEVER_TYPE_ENUM leverTypeIdx;
    private LAUNCH_TYPE_ENUM launchTypeIdx;
    /// <summary>
    /// brakeTypeIdx and brakeTypeCode are kept as a pair by setBrakeTypeIdx and setBrakeTypeCode,
    /// including their fallback to service.
    /// </summary>
    private int brakeTypeIdx;
    private int brakeTypeCode;

    // copy construction of the singleton is not allowed
    private ProcParams(ProcParams other)
    {
        throw new InvalidOperationException("singleton cannot be copy-constructed");
    }

    // constructor for singleton object instance
    private ProcParams()
    {
        // Three slots, indexed 0 service, 1 parking, 2 emergency. They stay null until some setter
        // calls setCurrParams, so vehicle position 1 is not loaded at construction.
        currParams = new MeasProcParams[3];
        vehNameListIdx = 1;

        regDateIdx = FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010;

        // vehicle type structure
        vehsParams = new Dictionary<int[], MeasProcParams>();

        // Keys 0 to 12 serve the periods up to 27-07-2010, and keys 13 to 30 serve the later
        // period. The last argument is 0 in every row keyed 0 to 12 and non-zero in every row
        // keyed 13 to 30, which matches the split made in setCurrParams. A vehicle that lacks a
        // row for some brake type, such as key 0 with only {0,0}, leaves that slot null.
        vehsParams.Add(new int[] { 0, 0 }, new MeasProcParams(40, 40, 40, 40, 38, 38, 38, 0));
        vehsParams.Add(new int[] { 1, 0 }, new MeasProcParams(40, 40, 40, 40, 45, 45, 45, 0));
        vehsParams.Add(new int[] { 1, 1 }, new MeasProcParams(40, 40, 40, 40, 33, 33, 33, 0));
        vehsParams.Add(new int[] { 2, 0 }, new MeasProcParams(40, 40, 40, 40, 40, 40, 40, 0));
        vehsParams.Add(new int[] { 3, 0 }, new MeasProcParams(40, 40, 40, 40, 40, 40, 40, 0));
        vehsParams.Add(new int[] { 3, 1 }, new MeasProcParams(0, 0, 0, 0, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 4, 0 }, new MeasProcParams(50, 50, 20, 20, 50, 50, 50, 0));
        vehsParams.Add(new int[] { 4, 2 }, new MeasProcParams(50, 50, 40, 40, 23, 25, 25, 0));
        vehsParams.Add(new int[] { 4, 1 }, new MeasProcParams(50, 50, 40, 40, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 5, 0 }, new MeasProcParams(70, 70, 20, 20, 45, 45, 60, 0));
        vehsParams.Add(new int[] { 5, 2 }, new MeasProcParams(70, 70, 60, 60, 19, 22, 25, 0));
        vehsParams.Add(new int[] { 5, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 6, 0 }, new MeasProcParams(70, 70, 20, 20, 40, 40, 45, 0));
        vehsParams.Add(new int[] { 6, 2 }, new MeasProcParams(70, 70, 60, 60, 17, 20, 22, 0));
        vehsParams.Add(new int[] { 6, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 7, 0 }, new MeasProcParams(70, 70, 20, 20, 40, 40, 43, 0));
        vehsParams.Add(new int[] { 7, 2 }, new MeasProcParams(70, 70, 60, 60, 17, 20, 22, 0));
        vehsParams.Add(new int[] { 7, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 8, 0 }, new MeasProcParams(70, 70, 20, 20, 40, 40, 40, 0));
        vehsParams.Add(new int[] { 8, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 9, 0 }, new MeasProcParams(70, 70, 20, 20, 40, 40, 40, 0));
        vehsParams.Add(new int[] { 9, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 20, 0));
        vehsParams.Add(new int[] { 9, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 10, 0 }, new MeasProcParams(70, 70, 20, 20, 40, 40, 40, 0));
        vehsParams.Add(new int[] { 10, 2 }, new MeasProcParams(70, 70, 60, 60, 17, 20, 20, 0));
        vehsParams.Add(new int[] { 10, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 11, 0 }, new MeasProcParams(60, 60, 40, 40, 27, 27, 27, 0));
        vehsParams.Add(new int[] { 11, 2 }, new MeasProcParams(60, 60, 40, 40, 14, 14, 14, 0));
        vehsParams.Add(new int[] { 11, 1 }, new MeasProcParams(60, 60, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 12, 0 }, new MeasProcParams(70, 70, 20, 20, 27, 27, 27, 0));
        vehsParams.Add(new int[] { 12, 1 }, new MeasProcParams(70, 70, 60, 60, 16, 16, 16, 0));
        vehsParams.Add(new int[] { 13, 0 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 42));
        vehsParams.Add(new int[] { 13, 1 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 14, 0 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 40));
        vehsParams.Add(new int[] { 14, 1 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 14, 2 }, new MeasProcParams(0, 50, 0, 40, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 15, 0 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 15, 1 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 16, 0 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 46));
        vehsParams.Add(new int[] { 16, 1 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 16, 2 }, new MeasProcParams(0, 0, 0, 0, 0, 0, 0, 23));
        vehsParams.Add(new int[] { 17, 0 }, new MeasProcParams(40, 50, 40, 20, 0, 0, 0, 44));
        vehsParams.Add(new int[] { 17, 1 }, new MeasProcParams(40, 50, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 17, 2 }, new MeasProcParams(0, 50, 0, 40, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 18, 0 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 40));
        vehsParams.Add(new int[] { 18, 1 }, new MeasProcParams(40, 35, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 18, 2 }, new MeasProcParams(0, 50, 0, 40, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 19, 0 }, new MeasProcParams(40, 50, 40, 20, 0, 0, 0, 44));
        vehsParams.Add(new int[] { 19, 1 }, new MeasProcParams(40, 50, 40, 20, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 19, 2 }, new MeasProcParams(0, 50, 0, 40, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 20, 0 }, new MeasProcParams(50, 50, 20, 20, 0, 0, 0, 58));
        vehsParams.Add(new int[] { 20, 1 }, new MeasProcParams(50, 50, 40, 40, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 20, 2 }, new MeasProcParams(50, 50, 40, 40, 0, 0, 0, 29));
        vehsParams.Add(new int[] { 21, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 21, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 21, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 22, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 22, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 22, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 23, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 23, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 23, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 24, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 24, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 24, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 25, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 25, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));
        vehsParams.Add(new int[] { 25, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 26, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 45));
        vehsParams.Add(new int[] { 27, 0 }, new MeasProcParams(70, 70, 20, 20, 0, 0, 0, 50));
        vehsParams.Add(new int[] { 28, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 22));
        vehsParams.Add(new int[] { 29, 2 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 25));
        vehsParams.Add(new int[] { 30, 1 }, new MeasProcParams(70, 70, 60, 60, 0, 0, 0, 16));

    }

    // singleton instance
    public static ProcParams Instance
    {
        get { return m_instance; }
    }
   
    // maximal acceptable force
    public int getMaxAccetableForce(int brakeTypeIdx)
    {
        // The parameter hides the field of the same name. A value outside 0 to 2 throws
        // IndexOutOfRangeException, while an empty slot returns 0 instead of failing.
        MeasProcParams p = currParams[brakeTypeIdx];
        
        if (p == null)
        {
            return 0;
        }

        // Example: with launch HAND (1) and lever PEDAL (0), this reads maxAcceptForce[1][0] of
        // the row chosen for this brake type.
        return p.maxAcceptForce[(int)launchTypeIdx][(int)leverTypeIdx];
    }

    // maximal acceptable force for current brake type
    public int getMaxAccetableForce()
    {        
        // Unlike the overload, there is no null check. The current brake type's slot must hold a
        // row, which requires setCurrParams to have run for a vehicle that has that brake type.
        return currParams[brakeTypeIdx].maxAcceptForce[(int)launchTypeIdx][(int)leverTypeIdx];
    }

    // efficiency coefficient (%) for current vehicle type and vehicle's first registration date   
    public int getEfficiencyCoef(int brakeTypeIdx)
    {
        MeasProcParams p = currParams[brakeTypeIdx];

        if (p == null)
        {
            return 0;
        }
        // The current registration period selects the column, so the same row gives different
        // coefficients per period.
        return p.efficiencyCoef[(int)regDateIdx];
    }

    // efficiency coefficient for current vehicle type and vehicle's first registration date   
    public float getEfficiencyCoef()
    {       
        // Reads the slot chosen by the stored brake type, so the same precondition as the
        // parameterless force getter applies.
        return currParams[brakeTypeIdx].efficiencyCoef[(int)regDateIdx];
    }

    // shortcut to get current launch type
    public LAUNCH_TYPE_ENUM getLaunchType()
    {
        return launchTypeIdx;
    }

    // shortcut to get current lever type
    public LEVER_TYPE_ENUM getLeverType()
    {
        return leverTypeIdx;
    }

    // get vehicle names list
    public Dictionary<int, String> getVehicleNames()
    {
        

        // The instance is reused and cleared rather than replaced, so references handed out
        // earlier stay valid but change content.
        if (vehNameList == null)
        {
            vehNameList = new Dictionary<int, string>();
        }
        vehNameList.Clear();

        // Thirteen rows, one per vehicle key 0 to 12, each with seven columns in LANGUAGE order PL
        // to BG. The column index comes from lang, which setLang keeps below 7.
        String[][] vehicleNames ={
                                new String[]{"Motorower" /*PL*/, "Motorbicycle" /*EN*/, "Motorbicycle" /*GE*/, 
                                    "Motorbicycle" /*ES*/, "Motorbicycle" /*SI*/, "Motorbicycle" /*RO*/, "Велосипед со мотор" /*BG*/},
                                new String[]{"Motocykl" /*PL*/, "Motorcycle" /*EN*/, "Motorrad" /*GE*/, "Motocicleta" /*ES*/, "Motorno kolo" /*SLO*/,
                                    "Motociclete" /*RO*/, "Мотоцикл" /*BG*/},
                                new String[]{"Motocykl z bocz. wózk. (do 1t)" /*PL*/, "Motorcycle with a sidecar" /*EN*/, "Motorrad mit Seitenkorb (bis 1t)" /*GE*/,
                                    "Motocicleta con sidecar" /*ES*/, "Motorno kolo s prikolico" /*SLO*/, "Motociclete cu atas" /*RO*/,
                                    "Мотоцикл со странична приколка" /*BG*/},
                                new String[]{"Trójkołowiec" /*PL*/, "Three wheeler" /*EN*/, "Three wheeler" /*GE*/, "Three wheeler" /*ES*/, "Three wheeler" /*SLO*/,
                                    "Three wheeler" /*RO*/, "Трицикл" /*BG*/},
                                new String[]{"Samochód osobowy, karetka" /*PL*/, "Passenger car,ambulance"/*EN*/, "PKW, Rettungswagen" /*GE*/,
                                     "Turismo,ambulancia" /*ES*/, "Osebno vozilo, reševalno vozilo" /*SI*/, "Autoturisme, ambulante"/*RO*/,
                                     "Патничко амбулантно возило" /*BG*/},
                                new String[]{"Autobus" /*PL*/, "Coach/bus" /*EN*/, "Bus" /*GE*/, "Autobús" /*ES*/, "Avtobus" /*SI*/, "Autobuze" /*RO*/, 
                                    "Автобус" /*BG*/},
                                new String[]{"Samochód ciężarowy do 3.5t" /*PL*/, "Lorry (weight up to 3.5t)" /*EN*/, "LKW bis 3,5t" /*GE*/, 
                                    "Camión (hasta 3.5t)" /*ES*/, "Tovorno vozilo (masa do 3,5 t)" /*SI*/, "Camionete (greutate pana la 3.5t)"/*RO*/, 
                                    "Товарно возило (до 3,5t)" /*BG*/},
                                new String[]{"Samochód ciężarowy powyżej 3.5t" /*PL*/, "Lorry (weight above 3.5t)" /*EN*/, "LKW über 3,5t" /*GE*/,
                                     "Camión (más de 3.5t)" /*ES*/, "Tovorno vozilo (masa nad 3,5 t)" /*SI*/, "Camionete (greutate peste  3.5t)" /*RO*/,
                                     "Товарно возило (над 3,5t)" /*BG*/},
                                new String[]{"Przyczepa(naczepa) do 3.5t" /*PL*/, "Trailer(semitrailer) up to 3.5t" /*EN*/, "Trailer(semitrailer) up to 3.5t" /*GE*/, 
                                    "Trailer(semitrailer) up to 3.5t" /*ES*/, "Trailer(semitrailer) up to 3.5t" /*SI*/, "Trailer(semitrailer) up to 3.5t" /*RO*/, 
                                    "Приколка (полуприколка) до 3,5t" /*BG*/},
                                new String[]{"Przyczepa(naczepa) powyżej 3.5t" /*PL*/, "Trailer(semitrailer) above to 3.5t" /*EN*/, "Trailer(semitrailer) above to 3.5t" /*GE*/, 
                                    "Trailer(semitrailer) above to 3.5t" /*ES*/, "Trailer(semitrailer) above to 3.5t" /*SI*/, "Trailer(semitrailer) above to 3.5t" /*RO*/, 
                                    "Приколка (полуприколка) над 3,5t" /*BG*/},
                                new String[]{"Pojazd samochodowy inny" /*PL*/, "Vehicle" /*EN*/, "Andere Fahrzeuge" /*GE*/, "Vehículo" /*ES*/, "Vozilo" /*SI*/, 
                                    "Vehicul" /*RO*/, "Возило" /*BG*/},
                                new String[]{"Ciągnik rolniczy" /*PL*/, "Tractor" /*EN*/, "Sattelschlepper" /*GE*/, "Tractor" /*ES*/, "Vlač0ilec (traktor)" /*SI*/,
                                    "Tractor" /*RO*/, "Трактор" /*BG*/},
                                new String[]{"Przyczepa ciągnika rolniczego" /*PL*/, "Tractor trailer" /*EN*/, "Tractor trailer" /*GE*/, "Tractor trailer" /*ES*/,
                                     "Tractor trailer" /*SI*/, "Tractor trailer" /*RO*/, "Тракторска приколка" /*BG*/ }
                                };

        String vehName = "";

        foreach (KeyValuePair<int[], MeasProcParams> e in vehsParams)
        {
            // Together with the next check, this keeps keys 0 to 12 for the three earlier periods
            // and keys 13 to 30 for the post-2010 period. For example, key 4 is listed only before
            // the last period, and key 20 only in it.
            if ( ( e.Key[0] < 13 ) || ( regDateIdx == FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010 ) )
            {
                if ( ( e.Key[0] < 13 )  && ( regDateIdx == FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010 ) )
                {
                    continue;
                }

                // In this branch the key is already below 13, so it indexes the table row
                // directly. Keys from 13 upward fall through to fixed category codes.
                if ( ( e.Key[0] >= 0 ) && ( e.Key[0] < 13 ) )
                {
                    vehName = vehicleNames[e.Key[0]][(int)lang];
                }
                else
                {
                    // The table key minus 13 selects the label. For example, key 20 gives case 7,
                    // which is "M1", and key 30 gives case 17.
                    switch (e.Key[0] - 13)
                    {
                        case 0:
                            vehName = "L1e";
                            break;
                        case 1:
                            vehName = "L2e";
                            break;
                        case 2:
                            vehName = "L3e";
                            break;
                        case 3:
                            vehName = "L4e";
                            break;
                        case 4:
                            vehName = "L5e";
                            break;
                        case 5:
                            vehName = "L6e";
                            break;
                        case 6:
                            vehName = "L7e";
                            break;
                        case 7:
                            vehName = "M1";
                            break;
                        case 8:
                            vehName = "M2";
                            break;
                        case 9:
                            vehName = "M3";
                            break;
                        case 10:
                            vehName = "N1";
                            break;
                        case 11:
                            vehName = "N2";
                            break;
                        case 12:
                            vehName = "N3";
                            break;
                        case 13:
                            // Only PL gets a Polish label here; every other language gets the
                            // English text.
                            if (lang == LANGUAGE.PL)
                            {
                                vehName = "O2, O3, O4 z naczepą";

                            }
                            else
                            {
                                vehName = "O2, O3, O4 with semitrailer";
                            }
                            break;

                        case 14:
                            if (lang == LANGUAGE.PL)
                            {
                                vehName = "O2, O3, O4 z przyczepą";
                            }
                            else
                            {
                                vehName = "O2, O3, O4 with trailer";
                            }
                            break;
                        case 15:
                            if (lang == LANGUAGE.PL)
                            {
                                vehName = "O3, O4 z naczepą";
                            }
                            else
                            {
                                vehName = "O3, O4 with semitrailer";
                            }
                            break;
                        case 16:
                            if (lang == LANGUAGE.PL)
                            {
                                vehName = "O3, O4 z przyczepą";
                            }
                            else
                            {
                                vehName = "O3, O4 with trailer";
                            }
                            break;
                        case 17:
                            vehName = "O2, O3, O4";
                            break;
                        // Reached only for keys above 30, which the table does not contain. Such
                        // an entry would be left out of the list.
                        default:
                            continue;
                    }
                }

                // Each vehicle appears once per brake type in the table; for example, key 4 has
                // three rows. Only its first row adds the name.
                if (!vehNameList.ContainsKey(e.Key[0]))
                {
                    vehNameList.Add(e.Key[0], vehName);
                }
             
            }
        }

        // Keys are raw table keys, which start at 13 in the post-2010 period. Because the keys in
        // each period are contiguous, list position equals key minus the offset that setCurrParams
        // adds.
        return vehNameList;
    }

    // vehicle's first registration date
    public Dictionary<int, String> getRegDatesNames()
    {
        if (regDateList == null)
        {
            regDateList = new Dictionary<int, string>();
        }
        regDateList.Clear();

        String[][] regDateNames = {
                                new String[]{"do 31-12-1993" /*PL*/, "before 31-12-1993" /*EN*/, "bis 31-12-1993" /*GE*/, "antes 31-12-1993" /*ES*/, 
                                                "pred 31.12.1993" /*SI*/, "inainte de 31-12-1993" /*RO*/, "пред 31-12-1993" /*BG*/},
                                new String[]{"od 01-01-1994 do 31-12-1998" /*PL*/, "01-01-1994 to 31-12-1998" /*EN*/, "von 01-01-1994 bis 31-12-1998" /*GE*/,
                                                "01-01-1994 to 31-12-1998" /*ES*/, "od 01.01.1994 do 31.12.1998" /*SI*/, "01-01-1994 la 31-12-1998" /*RO*/, 
                                                "01-01-1994 до 31-12-1998" /*BG*/},
                                new String[]{"od 01-01-1999 do 27-07-2010" /*PL*/, "after 01-01-1999" /*EN*/, "nach 01-01-1999" /*GE*/, "despues 01-01-1999" /*ES*/,
                                                "po 01.01.1999" /*SI*/, "dupa 01-01-1999" /*RO*/, "од 01-01-1999" /*BG*/},
                                new String[]{"od 28-07-2010" /*PL*/, "after 28-07-2010" /*EN*/, "nach 28-07-2010" /*GE*/, "despues 28-07-2010" /*ES*/,
                                                "po 28.07.2010" /*SI*/, "dupa 28-07-2010" /*RO*/, "од 28-07-2010" /*BG*/}
                              };

        // Keys 0 to 3 equal the FIRST_REG_DATE_ENUM values, so a chosen key can be cast and passed
        // to setRegDateIdx.
        for (int i = 0; i < regDateNames.Length; i++)
        {
            regDateList.Add(i, regDateNames[i][(int)lang]);
        }
        return regDateList;
    }

    // lever type
    public Dictionary<int, String> getLeverTypeList()
    {
        

        if (leverTypeList == null)
        {
            leverTypeList = new Dictionary<int, string>();
        }
        leverTypeList.Clear();

        String[][] leverTypeNames = {
                                new String[]{"Pedał" /*PL*/, "Pedal" /*EN*/, "de" /*GE*/, "es" /*ES*/, "si" /*SI*/, "ro" /*RO*/, "Педал" /*BG*/},
                                new String[]{"Dźwignia" /*PL*/, "Lever" /*EN*/, "de" /*GE*/, "es" /*ES*/, "si" /*SI*/, "ro" /*RO*/, "Лост" /*BG*/}
                             };
        // Keys 0 and 1 equal the LEVER_TYPE_ENUM values accepted by setLeverTypeIdx.
        for (int i = 0; i < leverTypeNames.Length; i++)
        {
            leverTypeList.Add(i, leverTypeNames[i][(int)lang]);
        }
        return leverTypeList;
    }

    // launch type
    public Dictionary<int, String> getLaunchTypeList()
    {

        if (launchTypeList == null)
        {
            launchTypeList = new Dictionary<int, string>();
        }
        launchTypeList.Clear();

        String[][] launchTypeNames = {
                                new String[]{"Wyzwalanie Stopą" /*PL*/, "Foot" /*EN*/, "Fuß" /*GE*/, "Pie" /*ES*/, "si" /*SI*/, "ro" /*RO*/, "Нога" /*BG*/},
                                new String[]{"Wyzwalanie Ręką" /*PL*/, "Hand" /*EN*/, "Hand" /*GE*/, "Mano" /*ES*/, "si" /*SI*/, "ro" /*RO*/, "Рака" /*BG*/}
                             };
        // Keys 0 and 1 equal the LAUNCH_TYPE_ENUM values accepted by setLaunchTypeIdx.
        for (int i = 0; i < launchTypeNames.Length; i++)
        {
            launchTypeList.Add(i, launchTypeNames[i][(int)lang]);
        }
        return launchTypeList;
    }

    public Dictionary<int, String> getBrakeTypeList()
    {

        if (brakeTypeList == null)
        {
            brakeTypeList = new Dictionary<int, string>();
        }
        brakeTypeList.Clear();

        String[][] brakeTypeNames ={
                                new String[]{"Hamulec roboczy" /*PL*/, "Service brake" /*EN*/, "Betriebsbremse" /*GE*/, "Freno de servicio" /*ES*/, 
                                                "Delovna zavora" /*SI*/, "Frana de serviciu" /*RO*/, "Работна кочница" /*BG*/},
                                new String[]{"Hamulec postojowy" /*PL*/, "Parking brake" /*EN*/, "Handbremse" /*GE*/, "Freno de parking" /*ES*/, 
                                                "Parkirna zavora" /*SI*/, "Frana de parcare" /*RO*/, "Паркирна кочница" /*BG*/},
                                new String[]{"Hamulec awaryjny" /*PL*/, "Emergency brake" /*EN*/, "Notbremse" /*GE*/, "Freno de emergencia" /*ES*/, 
                                                "Zasilna zavora" /*SI*/, "Frana de urgenta" /*RO*/, "Помошна кочница" /*BG*/}
                             };

        // Only three brake entries are built, with keys 0 to 2, the same indices that
        // setBrakeTypeIdx accepts.
        for (int i = 0; i < brakeTypeNames.Length; i++)
        {
            brakeTypeList.Add(i, brakeTypeNames[i][(int)lang]);
        }
        return brakeTypeList;
    }

    public FIRST_REG_DATE_ENUM getRegDateIdx()
    {
        return regDateIdx;
    }

    public void setRegDateIdx(FIRST_REG_DATE_ENUM regDateIdx)
    {
        // Any value outside 0 to 3 falls back to the 1999 to 2010 period rather than failing.
        if ((int)regDateIdx < 0 || (int)regDateIdx >= 4 /*idx after last*/)
        {
            this.regDateIdx = FIRST_REG_DATE_ENUM.REG_DATE_VON_1_1_1999_BIS_27_7_2010;
        }
        else
        {
            this.regDateIdx = regDateIdx;
        }
        // vehNameListIdx is kept across the change, so the same position now means a different
        // vehicle. For example, position 4 is key 4 before 2010 and key 17 afterwards.
        setCurrParams();

    }

    public int getVehNameListIdx()
    {
        // Reads vehNameList, so getVehicleNames must have run first. Example: at position 15 in
        // the 18-entry post-2010 list, switching to an earlier period and rebuilding the list
        // gives 13 entries, so 15 >= 13 resets the position to 0.
        int idx = vehNameListIdx;
        
        // Guards against a list that became shorter after a period change. The stored index is
        // reset as well, and currParams is recomputed for the first vehicle of the list.
        if (idx >= vehNameList.Count)
        {
            vehNameListIdx = 0;
            setCurrParams();
            return 0;
        }
        else
        {
            return idx;
        }
    }

    public void setVehNameListIdx(int vehNameListIdx)
    {
        // 31 is one more than the largest vehicle key in the table (30). Values at or above it set
        // position 0 directly.
        if (vehNameListIdx >= 31)
        {
            this.vehNameListIdx = 0;
        }
        else
        {
            // Uses the count of the list last built by getVehicleNames: 13 before the last period
            // and 18 after it. Larger positions reset to 0.
            if (vehNameListIdx >= vehNameList.Count)
            {
                this.vehNameListIdx = 0;
            }
            else
            {
                // set
                this.vehNameListIdx = vehNameListIdx;
            }
            setCurrParams();
        }
    }

    public LEVER_TYPE_ENUM getLeverTypeIdx()
    {
        // Resets an out-of-range stored value to PEDAL before returning it, so callers always get
        // 0 or 1 from values above the range.
        if ((int)leverTypeIdx >= 2 /*idx after last*/)
        {
            leverTypeIdx = LEVER_TYPE_ENUM.LEVER_TYPE_PEDAL;
        }
        return leverTypeIdx;
    }

    public void setLeverTypeIdx(int leverTypeIdx)
    {
        // Values of 2 or more become PEDAL; 0 and 1 are cast directly to the enum.
        if (leverTypeIdx >= 2)
        {
            this.leverTypeIdx = LEVER_TYPE_ENUM.LEVER_TYPE_PEDAL;
        }
        else
        {
            this.leverTypeIdx = (LEVER_TYPE_ENUM)leverTypeIdx;
        }
        setCurrParams();
    }

    public int getBrakeTypeIdx()
    {
        return brakeTypeIdx;
    }

    public void setBrakeTypeIdx(int brakeTypeIdx)
    {
        //service=16 parking=32 emergency=64
        switch (brakeTypeIdx)
        {
            // Maps positions 0, 1 and 2 of getBrakeTypeList to the BRAKE_TYPE codes noted above.
            case 0:
                brakeTypeCode = (int)BRAKE_TYPE.serviceBrake;
                break;
            case 1:
                brakeTypeCode = (int)BRAKE_TYPE.parkingBrake;
                break;
            case 2:
                brakeTypeCode = (int)BRAKE_TYPE.emergencyBrake;
                break;
            // Resets both fields to service and returns before setCurrParams. The slots remain as
            // filled before, since the brake type does not affect which rows are loaded.
            default:
                this.brakeTypeIdx = 0;
                brakeTypeCode = (int)BRAKE_TYPE.serviceBrake;
                return;
        }
        this.brakeTypeIdx = brakeTypeIdx;
        // setCurrParams fills all three slots regardless of brake type. The stored index only
        // selects a slot when the getters read.
        setCurrParams();
    }

    public int getBrakeTypeCode()
    {
        return brakeTypeCode;
    }

    public void setBrakeTypeCode(int breakTypeCode)
    {
        // This is the inverse of setBrakeTypeIdx. A known code sets the matching index 0, 1 or 2,
        // and any other code falls back to service.
        switch (breakTypeCode)
        {
            case (int)BRAKE_TYPE.serviceBrake:
                brakeTypeIdx = 0;
                break;
            case (int)BRAKE_TYPE.parkingBrake:
                brakeTypeIdx = 1;
                break;
            case (int)BRAKE_TYPE.emergencyBrake:
                brakeTypeIdx = 2;
                break;
            default:
                brakeTypeIdx = 0;
                brakeTypeCode = (int)BRAKE_TYPE.serviceBrake;
                return;
        }
        brakeTypeCode = breakTypeCode;
        setCurrParams();
    }

    public LAUNCH_TYPE_ENUM getLaunchTypeIdx()
    {
        // Resets an out-of-range stored value to FOOT before returning it.
        if ((int)launchTypeIdx >= 2)
        {
            launchTypeIdx = LAUNCH_TYPE_ENUM.LAUNCH_TYPE_FOOT;
        }
        return launchTypeIdx;
    }

    public void setLaunchTypeIdx(int launchTypeIdx)
    {
        // Values of 2 or more become FOOT; 0 and 1 are cast directly to the enum.
        if (launchTypeIdx >= 2)
        {
            this.launchTypeIdx = LAUNCH_TYPE_ENUM.LAUNCH_TYPE_FOOT;
        }
        else
        {
            this.launchTypeIdx = (LAUNCH_TYPE_ENUM)launchTypeIdx;
        }
        setCurrParams();
    }

    public LANGUAGE getLang()
    {
        return lang;
    }

    public void setLang(LANGUAGE lang)
    {
        // The name tables hold seven language columns, so this bound keeps the lang index inside
        // them. The name lists are not rebuilt here; callers must call the list getters again.
        if ((int)lang >= 7)
        {
            this.lang = LANGUAGE.EN;
        }
        else
        {
            this.lang = lang;
        }
    }

    private void setCurrParams()
    {
        // Clearing first prevents a slot from keeping a row of the previous vehicle when the new
        // vehicle has no row for that brake type.
        for (int i = 0; i < 3; i++)
        {
            currParams[i] = null;
        }

        int idx;
        // The offset turns a list position into a table key, because the post-2010 list starts at
        // key 13.
        if (regDateIdx == FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010)
        {
            idx = 13;
        }
        else
        {
            idx = 0;
        }
        foreach (KeyValuePair<int[], MeasProcParams> e in vehsParams)
        {
            // For periods up to 2010, this skips rows whose efficiencyCoef entry for the post-2010
            // period is non-zero.
            if ( ( regDateIdx != FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010 ) && ( e.Value.efficiencyCoef[(int)FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010] > 0 ) )
            {
                continue;
            }
            // For the post-2010 period, this skips rows whose entry for that period is zero, which
            // keeps only rows with a coefficient to report.
            if ( ( regDateIdx == FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010 ) && ( e.Value.efficiencyCoef[(int)FIRST_REG_DATE_ENUM.REG_DATE_NACH_28_7_2010] == 0 ) )
            {
                continue;
            }

            // Example: with the 1999 to 2010 period and position 4, key 4 matches and its rows
            // {4,0}, {4,2} and {4,1} fill slots 0, 2 and 1. With the post-2010 period and position
            // 13, key 26 has only {26,0}, so slots 1 and 2 stay null.
            if (e.Key[0] == vehNameListIdx + idx)
            {
                // The second key element chooses the slot. Each vehicle has at most one row per
                // brake type in the table, so no slot is written twice.
                currParams[e.Key[1]] = e.Value;
            }
        }      
    }
}
