/*
 * Holds one flat record of values in public auto-properties that have no logic of their own. The
 * properties are identifying numbers, many text fields and several decimal amounts, then 108
 * numbered groups of five properties each, then one last text field. Nothing here reads, computes
 * or checks a value, so other code that sets and reads these properties decides what each one
 * means. The class is declared partial, so other declarations in the same assembly and namespace
 * can add members to it. A new instance starts with its numeric properties at zero and every
 * string and nullable property at null.
 */
namespace Nova.Models
{
    using System;
    
    public partial class AuditoriaNomOrd2017
    {
        /// <summary>
        /// NUMERO is a non-nullable int, so an instance where it is never assigned reports 0, not
        /// an absent value. Code that treats 0 as "not set" cannot tell that case from a real 0.
        /// Values range over the 32-bit limits, -2,147,483,648 to 2,147,483,647.
        /// </summary>
        public int NUMERO { get; set; }
        /// <summary>
        /// IDNOMINA has the same int type as NUMERO, so copying between them needs no conversion.
        /// Assigning it from the long IDNOMINATRABAJADOR needs an explicit cast, and in an
        /// unchecked context that cast wraps values above int.MaxValue instead of throwing.
        /// </summary>
        public int IDNOMINA { get; set; }
        /// <summary>
        /// IDQUINCENAMES is a short, the narrowest numeric type in the class, holding -32,768 to
        /// 32,767. Assigning an int to it needs an explicit cast, and in an unchecked context
        /// (short)40000 yields -25,536 (40000 - 65536). Callers that narrow wider values should
        /// therefore check the range first.
        /// </summary>
        public short IDQUINCENAMES { get; set; }
        /// <summary>
        /// IDNOMINATRABAJADOR is a 64-bit long, wider than the other identifier properties, so it
        /// holds values up to 9,223,372,036,854,775,807. An int or a short converts to it
        /// implicitly, but the reverse needs a cast.
        /// </summary>
        public long IDNOMINATRABAJADOR { get; set; }
        /// <summary>
        /// From here on most values are strings, which start as null and accept any length. Nothing
        /// in this declaration trims, pads, upper-cases or limits them, so any width or format rule
        /// is up to the code that fills them, and null and "" stay distinct values.
        /// </summary>
        public string CONCEPTO { get; set; }
        public string ID { get; set; }
        public string DESCRIPCION { get; set; }
        public string PERDED { get; set; }
        /// <summary>
        /// IMPORTE is a non-nullable decimal with default 0m. Decimal keeps base-10 fractions
        /// exact, so adding 0.10m ten times gives exactly 1.00m, where double would drift. A
        /// missing amount cannot be stored as null here, unlike the numbered IMPTE_nn properties
        /// further down.
        /// </summary>
        public decimal IMPORTE { get; set; }
        /// <summary>
        /// CV_UR and the string properties after it are independent of one another. For example,
        /// SECT and SECTOR, or CLAVE_DEPEN and DEPEN, are separate properties with no link, so
        /// setting one leaves the other unchanged. Keeping any pair consistent is up to the caller.
        /// </summary>
        public string CV_UR { get; set; }
        public string ENTIDAD { get; set; }
        public string CPP { get; set; }
        public string NOM_PROG { get; set; }
        public string SECT { get; set; }
        public string SECTOR { get; set; }
        public string CLAVE_DEPEN { get; set; }
        public string DEPEN { get; set; }
        public string TIPONOMINA { get; set; }
        /// <summary>
        /// NUM_NOM is a string while NO_EMP further down is an int. Text keeps leading zeros, so
        /// "007" stays "007" here, whereas the same digits parsed into an int become 7 and cannot
        /// be turned back into the original text without knowing its width.
        /// </summary>
        public string NUM_NOM { get; set; }
        public string UD { get; set; }
        /// <summary>
        /// RFC and CURP are plain strings, and the setters check no format. Any text, including an
        /// empty string or null, is stored as given, and equality tests against them are
        /// case-sensitive unless the caller picks another StringComparison.
        /// </summary>
        public string RFC { get; set; }
        public string CURP { get; set; }
        public string NOM_EMP { get; set; }
        public string CCT { get; set; }
        /// <summary>
        /// NO_EMP is an int with default 0. Filling it from text with int.Parse throws
        /// FormatException on non-digit input and OverflowException above 2,147,483,647.
        /// int.TryParse instead returns false and leaves 0, which code reading this property cannot
        /// tell from a real 0.
        /// </summary>
        public int NO_EMP { get; set; }
        public string CVE_PRESUP { get; set; }
        public string COD_PAGO { get; set; }
        public string UNIDAD { get; set; }
        public string SUBUNIDAD { get; set; }
        public string CAT_PUESTO { get; set; }
        /// <summary>
        /// HORAS is a non-nullable decimal, so a fractional value such as 19.5m is kept exactly.
        /// Its default 0m looks the same as an explicit zero.
        /// </summary>
        public decimal HORAS { get; set; }
        public string NIVEL_SDO { get; set; }
        public string MOT_MOV { get; set; }
        public string ZE { get; set; }
        /// <summary>
        /// QNA_INI, QNA_FIN and QNA_PROC are strings, not numbers, so an ordinal comparison orders
        /// them character by character. For example, "202" sorts after "1999" because '2' is
        /// greater than '1', whatever the lengths. Such comparisons follow numeric order only when
        /// the values have equal width.
        /// </summary>
        public string QNA_INI { get; set; }
        public string QNA_FIN { get; set; }
        public string QNA_PROC { get; set; }
        /// <summary>
        /// TIPO_PAGO is a string, so a C# switch on it matches case-sensitively, and a null value
        /// falls to the default branch unless a case null is written.
        /// </summary>
        public string TIPO_PAGO { get; set; }
        public string NUM_CHEQUE { get; set; }
        /// <summary>
        /// NUM_CHEQUE and NUM_CTA are strings, so they keep leading zeros and any number of digits.
        /// A long holds at most 19 digits and a decimal about 28 to 29 significant digits, so
        /// converting long values to either type can lose information.
        /// </summary>
        public string NUM_CTA { get; set; }
        public string BANCO { get; set; }
        /// <summary>
        /// T_PERCCHEQ, T_DEDCHEQ and T_NETOCHEQ are three separate non-nullable decimals, and none
        /// is computed from the others. Setting T_PERCCHEQ to 1500.00m and T_DEDCHEQ to 250.50m
        /// leaves T_NETOCHEQ at whatever it already held, which is 0m on a new instance.
        /// </summary>
        public decimal T_PERCCHEQ { get; set; }
        public decimal T_DEDCHEQ { get; set; }
        public decimal T_NETOCHEQ { get; set; }
        /// <summary>
        /// The first of 108 numbered groups starts here. Each group n has the same five properties
        /// in the same order: PER_DED_n, CPTO_n, IMPTE_n, QNA_INI_n and QNA_FIN_n. The groups are
        /// fixed properties, not a collection, so code that walks them must name each one or find
        /// it by reflection. Such code can build names as "IMPTE_" + n.ToString("D2"), which gives
        /// "IMPTE_01" for 1 and "IMPTE_108" for 108.
        /// </summary>
        public string PER_DED_01 { get; set; }
        /// <summary>
        /// Nothing ties a group's five values together. Setting CPTO_01 leaves PER_DED_01,
        /// IMPTE_01, QNA_INI_01 and QNA_FIN_01 at null, so a group can be partly filled, and
        /// readers should expect any mix of null members.
        /// </summary>
        public string CPTO_01 { get; set; }
        /// <summary>
        /// The IMPTE_nn amounts are Nullable&lt;decimal&gt;, unlike IMPORTE, so null marks a value
        /// never set and 0m is a real zero. Reading .Value on a null one throws
        /// InvalidOperationException, while GetValueOrDefault() returns 0m. LINQ Sum over decimal?
        /// skips nulls, so 10m, null and 5m total 15m.
        /// </summary>
        public Nullable<decimal> IMPTE_01 { get; set; }
        /// <summary>
        /// QNA_INI_01 and QNA_FIN_01 are strings like the record-level QNA_INI and QNA_FIN, but the
        /// two sets are separate properties. The class keeps no link between a group's values and
        /// the record's, and the ordinal-comparison rule noted above applies here too.
        /// </summary>
        public string QNA_INI_01 { get; set; }
        public string QNA_FIN_01 { get; set; }
        /// <summary>
        /// Group 02 repeats group 01 exactly, and every later group through 108 has the same five
        /// names, types and order. A type change to one member, for example making IMPTE_nn
        /// non-nullable, must be made in all 108 groups for code that treats the groups alike to
        /// keep working.
        /// </summary>
        public string PER_DED_02 { get; set; }
        public string CPTO_02 { get; set; }
        public Nullable<decimal> IMPTE_02 { get; set; }
        public string QNA_INI_02 { get; set; }
        public string QNA_FIN_02 { get; set; }
        public string PER_DED_03 { get; set; }
        public string CPTO_03 { get; set; }
        public Nullable<decimal> IMPTE_03 { get; set; }
        public string QNA_INI_03 { get; set; }
        public string QNA_FIN_03 { get; set; }
        public string PER_DED_04 { get; set; }
        public string CPTO_04 { get; set; }
        public Nullable<decimal> IMPTE_04 { get; set; }
        public string QNA_INI_04 { get; set; }
        public string QNA_FIN_04 { get; set; }
        public string PER_DED_05 { get; set; }
        public string CPTO_05 { get; set; }
        public Nullable<decimal> IMPTE_05 { get; set; }
        public string QNA_INI_05 { get; set; }
        public string QNA_FIN_05 { get; set; }
        public string PER_DED_06 { get; set; }
        public string CPTO_06 { get; set; }
        public Nullable<decimal> IMPTE_06 { get; set; }
        public string QNA_INI_06 { get; set; }
        public string QNA_FIN_06 { get; set; }
        public string PER_DED_07 { get; set; }
        public string CPTO_07 { get; set; }
        public Nullable<decimal> IMPTE_07 { get; set; }
        public string QNA_INI_07 { get; set; }
        public string QNA_FIN_07 { get; set; }
        public string PER_DED_08 { get; set; }
        public string CPTO_08 { get; set; }
        public Nullable<decimal> IMPTE_08 { get; set; }
        public string QNA_INI_08 { get; set; }
        public string QNA_FIN_08 { get; set; }
        public string PER_DED_09 { get; set; }
        public string CPTO_09 { get; set; }
        public Nullable<decimal> IMPTE_09 { get; set; }
        public string QNA_INI_09 { get; set; }
        public string QNA_FIN_09 { get; set; }
        /// <summary>
        /// Group 10 is the first whose number needs no padding. Groups 01 to 09 carry a leading
        /// zero, so a name built with n.ToString() instead of "D2" gives "CPTO_1", a name that does
        /// not exist here. Type.GetProperty then returns null for it.
        /// </summary>
        public string PER_DED_10 { get; set; }
        public string CPTO_10 { get; set; }
        public Nullable<decimal> IMPTE_10 { get; set; }
        public string QNA_INI_10 { get; set; }
        public string QNA_FIN_10 { get; set; }
        public string PER_DED_11 { get; set; }
        public string CPTO_11 { get; set; }
        public Nullable<decimal> IMPTE_11 { get; set; }
        public string QNA_INI_11 { get; set; }
        public string QNA_FIN_11 { get; set; }
        public string PER_DED_12 { get; set; }
        public string CPTO_12 { get; set; }
        public Nullable<decimal> IMPTE_12 { get; set; }
        public string QNA_INI_12 { get; set; }
        public string QNA_FIN_12 { get; set; }
        public string PER_DED_13 { get; set; }
        public string CPTO_13 { get; set; }
        public Nullable<decimal> IMPTE_13 { get; set; }
        public string QNA_INI_13 { get; set; }
        public string QNA_FIN_13 { get; set; }
        public string PER_DED_14 { get; set; }
        public string CPTO_14 { get; set; }
        public Nullable<decimal> IMPTE_14 { get; set; }
        public string QNA_INI_14 { get; set; }
        public string QNA_FIN_14 { get; set; }
        public string PER_DED_15 { get; set; }
        public string CPTO_15 { get; set; }
        public Nullable<decimal> IMPTE_15 { get; set; }
        public string QNA_INI_15 { get; set; }
        public string QNA_FIN_15 { get; set; }
        public string PER_DED_16 { get; set; }
        public string CPTO_16 { get; set; }
        public Nullable<decimal> IMPTE_16 { get; set; }
        public string QNA_INI_16 { get; set; }
        public string QNA_FIN_16 { get; set; }
        public string PER_DED_17 { get; set; }
        public string CPTO_17 { get; set; }
        public Nullable<decimal> IMPTE_17 { get; set; }
        public string QNA_INI_17 { get; set; }
        public string QNA_FIN_17 { get; set; }
        public string PER_DED_18 { get; set; }
        public string CPTO_18 { get; set; }
        public Nullable<decimal> IMPTE_18 { get; set; }
        public string QNA_INI_18 { get; set; }
        public string QNA_FIN_18 { get; set; }
        public string PER_DED_19 { get; set; }
        public string CPTO_19 { get; set; }
        public Nullable<decimal> IMPTE_19 { get; set; }
        public string QNA_INI_19 { get; set; }
        public string QNA_FIN_19 { get; set; }
        public string PER_DED_20 { get; set; }
        public string CPTO_20 { get; set; }
        public Nullable<decimal> IMPTE_20 { get; set; }
        public string QNA_INI_20 { get; set; }
        public string QNA_FIN_20 { get; set; }
        public string PER_DED_21 { get; set; }
        public string CPTO_21 { get; set; }
        public Nullable<decimal> IMPTE_21 { get; set; }
        public string QNA_INI_21 { get; set; }
        public string QNA_FIN_21 { get; set; }
        public string PER_DED_22 { get; set; }
        public string CPTO_22 { get; set; }
        public Nullable<decimal> IMPTE_22 { get; set; }
        public string QNA_INI_22 { get; set; }
        public string QNA_FIN_22 { get; set; }
        public string PER_DED_23 { get; set; }
        public string CPTO_23 { get; set; }
        public Nullable<decimal> IMPTE_23 { get; set; }
        public string QNA_INI_23 { get; set; }
        public string QNA_FIN_23 { get; set; }
        public string PER_DED_24 { get; set; }
        public string CPTO_24 { get; set; }
        public Nullable<decimal> IMPTE_24 { get; set; }
        public string QNA_INI_24 { get; set; }
        public string QNA_FIN_24 { get; set; }
        public string PER_DED_25 { get; set; }
        public string CPTO_25 { get; set; }
        public Nullable<decimal> IMPTE_25 { get; set; }
        public string QNA_INI_25 { get; set; }
        public string QNA_FIN_25 { get; set; }
        public string PER_DED_26 { get; set; }
        public string CPTO_26 { get; set; }
        public Nullable<decimal> IMPTE_26 { get; set; }
        public string QNA_INI_26 { get; set; }
        public string QNA_FIN_26 { get; set; }
        public string PER_DED_27 { get; set; }
        public string CPTO_27 { get; set; }
        public Nullable<decimal> IMPTE_27 { get; set; }
        public string QNA_INI_27 { get; set; }
        public string QNA_FIN_27 { get; set; }
        public string PER_DED_28 { get; set; }
        public string CPTO_28 { get; set; }
        public Nullable<decimal> IMPTE_28 { get; set; }
        public string QNA_INI_28 { get; set; }
        public string QNA_FIN_28 { get; set; }
        public string PER_DED_29 { get; set; }
        public string CPTO_29 { get; set; }
        public Nullable<decimal> IMPTE_29 { get; set; }
        public string QNA_INI_29 { get; set; }
        public string QNA_FIN_29 { get; set; }
        /// <summary>
        /// Type.GetProperties does not return properties in a guaranteed order. Code that matches
        /// group members by their position in that array, rather than by name, can pair a CPTO with
        /// the wrong IMPTE.
        /// </summary>
        public string PER_DED_30 { get; set; }
        public string CPTO_30 { get; set; }
        public Nullable<decimal> IMPTE_30 { get; set; }
        public string QNA_INI_30 { get; set; }
        public string QNA_FIN_30 { get; set; }
        public string PER_DED_31 { get; set; }
        public string CPTO_31 { get; set; }
        public Nullable<decimal> IMPTE_31 { get; set; }
        public string QNA_INI_31 { get; set; }
        public string QNA_FIN_31 { get; set; }
        public string PER_DED_32 { get; set; }
        public string CPTO_32 { get; set; }
        public Nullable<decimal> IMPTE_32 { get; set; }
        public string QNA_INI_32 { get; set; }
        public string QNA_FIN_32 { get; set; }
        public string PER_DED_33 { get; set; }
        public string CPTO_33 { get; set; }
        public Nullable<decimal> IMPTE_33 { get; set; }
        public string QNA_INI_33 { get; set; }
        public string QNA_FIN_33 { get; set; }
        public string PER_DED_34 { get; set; }
        public string CPTO_34 { get; set; }
        public Nullable<decimal> IMPTE_34 { get; set; }
        public string QNA_INI_34 { get; set; }
        public string QNA_FIN_34 { get; set; }
        public string PER_DED_35 { get; set; }
        public string CPTO_35 { get; set; }
        public Nullable<decimal> IMPTE_35 { get; set; }
        public string QNA_INI_35 { get; set; }
        public string QNA_FIN_35 { get; set; }
        public string PER_DED_36 { get; set; }
        public string CPTO_36 { get; set; }
        public Nullable<decimal> IMPTE_36 { get; set; }
        public string QNA_INI_36 { get; set; }
        public string QNA_FIN_36 { get; set; }
        public string PER_DED_37 { get; set; }
        public string CPTO_37 { get; set; }
        public Nullable<decimal> IMPTE_37 { get; set; }
        public string QNA_INI_37 { get; set; }
        public string QNA_FIN_37 { get; set; }
        public string PER_DED_38 { get; set; }
        public string CPTO_38 { get; set; }
        public Nullable<decimal> IMPTE_38 { get; set; }
        public string QNA_INI_38 { get; set; }
        public string QNA_FIN_38 { get; set; }
        public string PER_DED_39 { get; set; }
        public string CPTO_39 { get; set; }
        public Nullable<decimal> IMPTE_39 { get; set; }
        public string QNA_INI_39 { get; set; }
        public string QNA_FIN_39 { get; set; }
        public string PER_DED_40 { get; set; }
        public string CPTO_40 { get; set; }
        public Nullable<decimal> IMPTE_40 { get; set; }
        public string QNA_INI_40 { get; set; }
        public string QNA_FIN_40 { get; set; }
        public string PER_DED_41 { get; set; }
        public string CPTO_41 { get; set; }
        public Nullable<decimal> IMPTE_41 { get; set; }
        public string QNA_INI_41 { get; set; }
        public string QNA_FIN_41 { get; set; }
        public string PER_DED_42 { get; set; }
        public string CPTO_42 { get; set; }
        public Nullable<decimal> IMPTE_42 { get; set; }
        public string QNA_INI_42 { get; set; }
        public string QNA_FIN_42 { get; set; }
        public string PER_DED_43 { get; set; }
        public string CPTO_43 { get; set; }
        public Nullable<decimal> IMPTE_43 { get; set; }
        public string QNA_INI_43 { get; set; }
        public string QNA_FIN_43 { get; set; }
        public string PER_DED_44 { get; set; }
        public string CPTO_44 { get; set; }
        public Nullable<decimal> IMPTE_44 { get; set; }
        public string QNA_INI_44 { get; set; }
        public string QNA_FIN_44 { get; set; }
        public string PER_DED_45 { get; set; }
        public string CPTO_45 { get; set; }
        public Nullable<decimal> IMPTE_45 { get; set; }
        public string QNA_INI_45 { get; set; }
        public string QNA_FIN_45 { get; set; }
        public string PER_DED_46 { get; set; }
        public string CPTO_46 { get; set; }
        public Nullable<decimal> IMPTE_46 { get; set; }
        public string QNA_INI_46 { get; set; }
        public string QNA_FIN_46 { get; set; }
        public string PER_DED_47 { get; set; }
        public string CPTO_47 { get; set; }
        public Nullable<decimal> IMPTE_47 { get; set; }
        public string QNA_INI_47 { get; set; }
        public string QNA_FIN_47 { get; set; }
        public string PER_DED_48 { get; set; }
        public string CPTO_48 { get; set; }
        public Nullable<decimal> IMPTE_48 { get; set; }
        public string QNA_INI_48 { get; set; }
        public string QNA_FIN_48 { get; set; }
        public string PER_DED_49 { get; set; }
        public string CPTO_49 { get; set; }
        public Nullable<decimal> IMPTE_49 { get; set; }
        public string QNA_INI_49 { get; set; }
        public string QNA_FIN_49 { get; set; }
        /// <summary>
        /// Type.GetProperty(string) is case-sensitive by default, so "impte_50" finds nothing and
        /// returns null. Every name here is upper case with underscores, and within a group only
        /// the numeric suffix varies.
        /// </summary>
        public string PER_DED_50 { get; set; }
        public string CPTO_50 { get; set; }
        public Nullable<decimal> IMPTE_50 { get; set; }
        public string QNA_INI_50 { get; set; }
        public string QNA_FIN_50 { get; set; }
        public string PER_DED_51 { get; set; }
        public string CPTO_51 { get; set; }
        public Nullable<decimal> IMPTE_51 { get; set; }
        public string QNA_INI_51 { get; set; }
        public string QNA_FIN_51 { get; set; }
        public string PER_DED_52 { get; set; }
        public string CPTO_52 { get; set; }
        public Nullable<decimal> IMPTE_52 { get; set; }
        public string QNA_INI_52 { get; set; }
        public string QNA_FIN_52 { get; set; }
        public string PER_DED_53 { get; set; }
        public string CPTO_53 { get; set; }
        public Nullable<decimal> IMPTE_53 { get; set; }
        public string QNA_INI_53 { get; set; }
        public string QNA_FIN_53 { get; set; }
        public string PER_DED_54 { get; set; }
        public string CPTO_54 { get; set; }
        public Nullable<decimal> IMPTE_54 { get; set; }
        public string QNA_INI_54 { get; set; }
        public string QNA_FIN_54 { get; set; }
        public string PER_DED_55 { get; set; }
        public string CPTO_55 { get; set; }
        public Nullable<decimal> IMPTE_55 { get; set; }
        public string QNA_INI_55 { get; set; }
        public string QNA_FIN_55 { get; set; }
        public string PER_DED_56 { get; set; }
        public string CPTO_56 { get; set; }
        public Nullable<decimal> IMPTE_56 { get; set; }
        public string QNA_INI_56 { get; set; }
        public string QNA_FIN_56 { get; set; }
        public string PER_DED_57 { get; set; }
        public string CPTO_57 { get; set; }
        public Nullable<decimal> IMPTE_57 { get; set; }
        public string QNA_INI_57 { get; set; }
        public string QNA_FIN_57 { get; set; }
        public string PER_DED_58 { get; set; }
        public string CPTO_58 { get; set; }
        public Nullable<decimal> IMPTE_58 { get; set; }
        public string QNA_INI_58 { get; set; }
        public string QNA_FIN_58 { get; set; }
        public string PER_DED_59 { get; set; }
        public string CPTO_59 { get; set; }
        public Nullable<decimal> IMPTE_59 { get; set; }
        public string QNA_INI_59 { get; set; }
        public string QNA_FIN_59 { get; set; }
        public string PER_DED_60 { get; set; }
        public string CPTO_60 { get; set; }
        public Nullable<decimal> IMPTE_60 { get; set; }
        public string QNA_INI_60 { get; set; }
        public string QNA_FIN_60 { get; set; }
        public string PER_DED_61 { get; set; }
        public string CPTO_61 { get; set; }
        public Nullable<decimal> IMPTE_61 { get; set; }
        public string QNA_INI_61 { get; set; }
        public string QNA_FIN_61 { get; set; }
        public string PER_DED_62 { get; set; }
        public string CPTO_62 { get; set; }
        public Nullable<decimal> IMPTE_62 { get; set; }
        public string QNA_INI_62 { get; set; }
        public string QNA_FIN_62 { get; set; }
        public string PER_DED_63 { get; set; }
        public string CPTO_63 { get; set; }
        public Nullable<decimal> IMPTE_63 { get; set; }
        public string QNA_INI_63 { get; set; }
        public string QNA_FIN_63 { get; set; }
        public string PER_DED_64 { get; set; }
        public string CPTO_64 { get; set; }
        public Nullable<decimal> IMPTE_64 { get; set; }
        public string QNA_INI_64 { get; set; }
        public string QNA_FIN_64 { get; set; }
        public string PER_DED_65 { get; set; }
        public string CPTO_65 { get; set; }
        public Nullable<decimal> IMPTE_65 { get; set; }
        public string QNA_INI_65 { get; set; }
        public string QNA_FIN_65 { get; set; }
        public string PER_DED_66 { get; set; }
        public string CPTO_66 { get; set; }
        public Nullable<decimal> IMPTE_66 { get; set; }
        public string QNA_INI_66 { get; set; }
        public string QNA_FIN_66 { get; set; }
        public string PER_DED_67 { get; set; }
        public string CPTO_67 { get; set; }
        public Nullable<decimal> IMPTE_67 { get; set; }
        public string QNA_INI_67 { get; set; }
        public string QNA_FIN_67 { get; set; }
        public string PER_DED_68 { get; set; }
        public string CPTO_68 { get; set; }
        public Nullable<decimal> IMPTE_68 { get; set; }
        public string QNA_INI_68 { get; set; }
        public string QNA_FIN_68 { get; set; }
        public string PER_DED_69 { get; set; }
        public string CPTO_69 { get; set; }
        public Nullable<decimal> IMPTE_69 { get; set; }
        public string QNA_INI_69 { get; set; }
        public string QNA_FIN_69 { get; set; }
        /// <summary>
        /// PER_DED_nn values are free strings with no fixed set of allowed values. Comparisons
        /// against expected values must decide how to treat null and case; for example,
        /// string.Equals(null, "", StringComparison.Ordinal) returns false.
        /// </summary>
        public string PER_DED_70 { get; set; }
        public string CPTO_70 { get; set; }
        public Nullable<decimal> IMPTE_70 { get; set; }
        public string QNA_INI_70 { get; set; }
        public string QNA_FIN_70 { get; set; }
        public string PER_DED_71 { get; set; }
        public string CPTO_71 { get; set; }
        public Nullable<decimal> IMPTE_71 { get; set; }
        public string QNA_INI_71 { get; set; }
        public string QNA_FIN_71 { get; set; }
        public string PER_DED_72 { get; set; }
        public string CPTO_72 { get; set; }
        public Nullable<decimal> IMPTE_72 { get; set; }
        public string QNA_INI_72 { get; set; }
        public string QNA_FIN_72 { get; set; }
        public string PER_DED_73 { get; set; }
        public string CPTO_73 { get; set; }
        public Nullable<decimal> IMPTE_73 { get; set; }
        public string QNA_INI_73 { get; set; }
        public string QNA_FIN_73 { get; set; }
        public string PER_DED_74 { get; set; }
        public string CPTO_74 { get; set; }
        public Nullable<decimal> IMPTE_74 { get; set; }
        public string QNA_INI_74 { get; set; }
        public string QNA_FIN_74 { get; set; }
        public string PER_DED_75 { get; set; }
        public string CPTO_75 { get; set; }
        public Nullable<decimal> IMPTE_75 { get; set; }
        public string QNA_INI_75 { get; set; }
        public string QNA_FIN_75 { get; set; }
        public string PER_DED_76 { get; set; }
        public string CPTO_76 { get; set; }
        public Nullable<decimal> IMPTE_76 { get; set; }
        public string QNA_INI_76 { get; set; }
        public string QNA_FIN_76 { get; set; }
        public string PER_DED_77 { get; set; }
        public string CPTO_77 { get; set; }
        public Nullable<decimal> IMPTE_77 { get; set; }
        public string QNA_INI_77 { get; set; }
        public string QNA_FIN_77 { get; set; }
        public string PER_DED_78 { get; set; }
        public string CPTO_78 { get; set; }
        public Nullable<decimal> IMPTE_78 { get; set; }
        public string QNA_INI_78 { get; set; }
        public string QNA_FIN_78 { get; set; }
        public string PER_DED_79 { get; set; }
        public string CPTO_79 { get; set; }
        public Nullable<decimal> IMPTE_79 { get; set; }
        public string QNA_INI_79 { get; set; }
        public string QNA_FIN_79 { get; set; }
        public string PER_DED_80 { get; set; }
        public string CPTO_80 { get; set; }
        public Nullable<decimal> IMPTE_80 { get; set; }
        public string QNA_INI_80 { get; set; }
        public string QNA_FIN_80 { get; set; }
        public string PER_DED_81 { get; set; }
        public string CPTO_81 { get; set; }
        public Nullable<decimal> IMPTE_81 { get; set; }
        public string QNA_INI_81 { get; set; }
        public string QNA_FIN_81 { get; set; }
        public string PER_DED_82 { get; set; }
        public string CPTO_82 { get; set; }
        public Nullable<decimal> IMPTE_82 { get; set; }
        public string QNA_INI_82 { get; set; }
        public string QNA_FIN_82 { get; set; }
        public string PER_DED_83 { get; set; }
        public string CPTO_83 { get; set; }
        public Nullable<decimal> IMPTE_83 { get; set; }
        public string QNA_INI_83 { get; set; }
        public string QNA_FIN_83 { get; set; }
        public string PER_DED_84 { get; set; }
        public string CPTO_84 { get; set; }
        public Nullable<decimal> IMPTE_84 { get; set; }
        public string QNA_INI_84 { get; set; }
        public string QNA_FIN_84 { get; set; }
        public string PER_DED_85 { get; set; }
        public string CPTO_85 { get; set; }
        public Nullable<decimal> IMPTE_85 { get; set; }
        public string QNA_INI_85 { get; set; }
        public string QNA_FIN_85 { get; set; }
        public string PER_DED_86 { get; set; }
        public string CPTO_86 { get; set; }
        public Nullable<decimal> IMPTE_86 { get; set; }
        public string QNA_INI_86 { get; set; }
        public string QNA_FIN_86 { get; set; }
        public string PER_DED_87 { get; set; }
        public string CPTO_87 { get; set; }
        public Nullable<decimal> IMPTE_87 { get; set; }
        public string QNA_INI_87 { get; set; }
        public string QNA_FIN_87 { get; set; }
        public string PER_DED_88 { get; set; }
        public string CPTO_88 { get; set; }
        public Nullable<decimal> IMPTE_88 { get; set; }
        public string QNA_INI_88 { get; set; }
        public string QNA_FIN_88 { get; set; }
        public string PER_DED_89 { get; set; }
        public string CPTO_89 { get; set; }
        public Nullable<decimal> IMPTE_89 { get; set; }
        public string QNA_INI_89 { get; set; }
        public string QNA_FIN_89 { get; set; }
        /// <summary>
        /// An instance with only group 01 filled still has the 107 other groups present. Their
        /// string and IMPTE members read as null, so code iterating all groups has to skip or
        /// handle null members rather than stop at the first empty group.
        /// </summary>
        public string PER_DED_90 { get; set; }
        public string CPTO_90 { get; set; }
        public Nullable<decimal> IMPTE_90 { get; set; }
        public string QNA_INI_90 { get; set; }
        public string QNA_FIN_90 { get; set; }
        public string PER_DED_91 { get; set; }
        public string CPTO_91 { get; set; }
        public Nullable<decimal> IMPTE_91 { get; set; }
        public string QNA_INI_91 { get; set; }
        public string QNA_FIN_91 { get; set; }
        public string PER_DED_92 { get; set; }
        public string CPTO_92 { get; set; }
        public Nullable<decimal> IMPTE_92 { get; set; }
        public string QNA_INI_92 { get; set; }
        public string QNA_FIN_92 { get; set; }
        public string PER_DED_93 { get; set; }
        public string CPTO_93 { get; set; }
        public Nullable<decimal> IMPTE_93 { get; set; }
        public string QNA_INI_93 { get; set; }
        public string QNA_FIN_93 { get; set; }
        public string PER_DED_94 { get; set; }
        public string CPTO_94 { get; set; }
        public Nullable<decimal> IMPTE_94 { get; set; }
        public string QNA_INI_94 { get; set; }
        public string QNA_FIN_94 { get; set; }
        public string PER_DED_95 { get; set; }
        public string CPTO_95 { get; set; }
        public Nullable<decimal> IMPTE_95 { get; set; }
        public string QNA_INI_95 { get; set; }
        public string QNA_FIN_95 { get; set; }
        public string PER_DED_96 { get; set; }
        public string CPTO_96 { get; set; }
        public Nullable<decimal> IMPTE_96 { get; set; }
        public string QNA_INI_96 { get; set; }
        public string QNA_FIN_96 { get; set; }
        public string PER_DED_97 { get; set; }
        public string CPTO_97 { get; set; }
        public Nullable<decimal> IMPTE_97 { get; set; }
        public string QNA_INI_97 { get; set; }
        public string QNA_FIN_97 { get; set; }
        public string PER_DED_98 { get; set; }
        public string CPTO_98 { get; set; }
        public Nullable<decimal> IMPTE_98 { get; set; }
        public string QNA_INI_98 { get; set; }
        public string QNA_FIN_98 { get; set; }
        public string PER_DED_99 { get; set; }
        public string CPTO_99 { get; set; }
        public Nullable<decimal> IMPTE_99 { get; set; }
        public string QNA_INI_99 { get; set; }
        public string QNA_FIN_99 { get; set; }
        /// <summary>
        /// Group 100 is the first with a three-digit suffix. Format "D2" sets a minimum width, so
        /// 100.ToString("D2") gives "100" and one format covers every group, whereas "D3" would
        /// give "001", which is not a name here. Sorting property names ordinally puts "CPTO_100"
        /// before "CPTO_11", so ordering groups by name mixes them; sort by the parsed number
        /// instead.
        /// </summary>
        public string PER_DED_100 { get; set; }
        public string CPTO_100 { get; set; }
        public Nullable<decimal> IMPTE_100 { get; set; }
        public string QNA_INI_100 { get; set; }
        public string QNA_FIN_100 { get; set; }
        public string PER_DED_101 { get; set; }
        public string CPTO_101 { get; set; }
        public Nullable<decimal> IMPTE_101 { get; set; }
        public string QNA_INI_101 { get; set; }
        public string QNA_FIN_101 { get; set; }
        public string PER_DED_102 { get; set; }
        public string CPTO_102 { get; set; }
        public Nullable<decimal> IMPTE_102 { get; set; }
        public string QNA_INI_102 { get; set; }
        public string QNA_FIN_102 { get; set; }
        public string PER_DED_103 { get; set; }
        public string CPTO_103 { get; set; }
        public Nullable<decimal> IMPTE_103 { get; set; }
        public string QNA_INI_103 { get; set; }
        public string QNA_FIN_103 { get; set; }
        public string PER_DED_104 { get; set; }
        public string CPTO_104 { get; set; }
        public Nullable<decimal> IMPTE_104 { get; set; }
        public string QNA_INI_104 { get; set; }
        public string QNA_FIN_104 { get; set; }
        public string PER_DED_105 { get; set; }
        public string CPTO_105 { get; set; }
        public Nullable<decimal> IMPTE_105 { get; set; }
        public string QNA_INI_105 { get; set; }
        public string QNA_FIN_105 { get; set; }
        public string PER_DED_106 { get; set; }
        public string CPTO_106 { get; set; }
        public Nullable<decimal> IMPTE_106 { get; set; }
        public string QNA_INI_106 { get; set; }
        public string QNA_FIN_106 { get; set; }
        public string PER_DED_107 { get; set; }
        public string CPTO_107 { get; set; }
        public Nullable<decimal> IMPTE_107 { get; set; }
        public string QNA_INI_107 { get; set; }
        public string QNA_FIN_107 { get; set; }
        /// <summary>
        /// Group 108 is the last. In this declaration the groups account for 540 properties (108
        /// times 5), so a loop over them must run from 1 through 108 inclusive; a bound of n &lt;
        /// 108 silently skips this group.
        /// </summary>
        public string PER_DED_108 { get; set; }
        public string CPTO_108 { get; set; }
        public Nullable<decimal> IMPTE_108 { get; set; }
        public string QNA_INI_108 { get; set; }
        public string QNA_FIN_108 { get; set; }
        /// <summary>
        /// NUM_POL follows the last group and belongs to none of them. It has no numeric suffix, so
        /// a loop over group numbers never reaches it, and code that fills groups has to set it
        /// separately. It is a string that starts as null.
        /// </summary>
        public string NUM_POL { get; set; }
    }
}
