/*
 * Holds the values of one UID02119D record as a flat set of properties on top of VConfig; the view
 * class UID02119DV keeps one instance of it as its Entity and exposes it through that property.
 * The constructor first points the inherited Format at the QID02119D query file, with language EN
 * and user BASE. It then gives every property declared here a non-null starting value: empty
 * strings for text, 0 for integers and 0.00m for decimals. Column_State is a plain wrapper over a
 * private string that also starts empty. No property validates or converts what it is given, so
 * any checking is left to the code that fills or reads the instance.
 */
using System.Data.SqlClient;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
namespace Ixlelin.UserPanel
{
	/// <summary>
	/// 
	/// این کلاس برای ایجاد ویژگی های موجودیت اطلاعاتی نرم افزار تولید شده است  
	/// Trace : Algorithm
	/// Created : 2018-01-13 23:50:20
	/// NameSpace : Ixlelin.UserPanel
	/// Class : UID02119DE
	/// UQL_CODE : QID02119D
	/// UID_CODE : UID02119D
	/// </summary>
	public partial class UID02119DE : VConfig
	{
		/// <summary>
		/// Backing store for Column_State; the constructor sets it to an empty string, so on a
		/// fresh instance the getter returns "" rather than null.
		/// </summary>
		private string _Column_State;
		/// <summary>
		/// Code and name properties are strings and start as "", so code that compares them with an
		/// empty string on a freshly built instance needs no null check first.
		/// </summary>
		public string UPBN_CODE {get; set;}
		public string CPRV_CODE {get; set;}
		/// <summary>
		/// Integer settings start at 0; nothing in this class limits their range, so negative or
		/// very large values are stored exactly as assigned.
		/// </summary>
		public int CRDT_MAX {get; set;}
		public int CRDT_UPDDN {get; set;}
		public int CHECK_DAY {get; set;}
		public int CHECK_OFF {get; set;}
		public string RBNK_NAME {get; set;}
		public string RBNK_ADDR {get; set;}
		public string RBNK_TEL {get; set;}
		public string RBNK_ACC {get; set;}
		public string RBNK_NID {get; set;}
		public string RBNK_TEA {get; set;}
		public string CBNK_NAME {get; set;}
		public string CBNK_ADDR {get; set;}
		public string CBNK_TEL {get; set;}
		public string CBNK_ACC {get; set;}
		public string CBNK_NID {get; set;}
		public string CBNK_TEA {get; set;}
		/// <summary>
		/// Rates are decimal, so they carry no binary floating-point rounding; they start at 0.00m,
		/// which keeps a scale of two, so ToString() on an untouched rate gives "0.00" rather than
		/// "0".
		/// </summary>
		public decimal RATE_DEPO {get; set;}
		public int DEPO_TYPE {get; set;}
		public string DEPO_THS {get; set;}
		public decimal RATE_TAXS {get; set;}
		public decimal RATE_ADD {get; set;}
		public decimal RATE_VATN {get; set;}
		public decimal RATE_INSR {get; set;}
		public decimal RATE_EXCH {get; set;}
		public string DESC_INSR {get; set;}
		public string DESC_EXCH {get; set;}
		public string DESC_VATN {get; set;}
		/// <summary>
		/// DESC_NUM01 to DESC_NUM64 are 64 numbered slots, all typed string and all starting empty;
		/// adding or renumbering a slot means changing both this list and the matching line in the
		/// constructor.
		/// </summary>
		public string DESC_NUM01 {get; set;}
		public string DESC_NUM02 {get; set;}
		public string DESC_NUM03 {get; set;}
		public string DESC_NUM04 {get; set;}
		public string DESC_NUM05 {get; set;}
		public string DESC_NUM06 {get; set;}
		public string DESC_NUM07 {get; set;}
		public string DESC_NUM08 {get; set;}
		public string DESC_NUM09 {get; set;}
		public string DESC_NUM10 {get; set;}
		public string DESC_NUM11 {get; set;}
		public string DESC_NUM12 {get; set;}
		public string DESC_NUM13 {get; set;}
		public string DESC_NUM14 {get; set;}
		public string DESC_NUM15 {get; set;}
		public string DESC_NUM16 {get; set;}
		public string DESC_NUM17 {get; set;}
		public string DESC_NUM18 {get; set;}
		public string DESC_NUM19 {get; set;}
		public string DESC_NUM20 {get; set;}
		public string DESC_NUM21 {get; set;}
		public string DESC_NUM22 {get; set;}
		public string DESC_NUM23 {get; set;}
		public string DESC_NUM24 {get; set;}
		public string DESC_NUM25 {get; set;}
		public string DESC_NUM26 {get; set;}
		public string DESC_NUM27 {get; set;}
		public string DESC_NUM28 {get; set;}
		public string DESC_NUM29 {get; set;}
		public string DESC_NUM30 {get; set;}
		public string DESC_NUM31 {get; set;}
		public string DESC_NUM32 {get; set;}
		public string DESC_NUM33 {get; set;}
		public string DESC_NUM34 {get; set;}
		public string DESC_NUM35 {get; set;}
		public string DESC_NUM36 {get; set;}
		public string DESC_NUM37 {get; set;}
		public string DESC_NUM38 {get; set;}
		public string DESC_NUM39 {get; set;}
		public string DESC_NUM40 {get; set;}
		public string DESC_NUM41 {get; set;}
		public string DESC_NUM42 {get; set;}
		public string DESC_NUM43 {get; set;}
		public string DESC_NUM44 {get; set;}
		public string DESC_NUM45 {get; set;}
		public string DESC_NUM46 {get; set;}
		public string DESC_NUM47 {get; set;}
		public string DESC_NUM48 {get; set;}
		public string DESC_NUM49 {get; set;}
		public string DESC_NUM50 {get; set;}
		public string DESC_NUM51 {get; set;}
		public string DESC_NUM52 {get; set;}
		public string DESC_NUM53 {get; set;}
		public string DESC_NUM54 {get; set;}
		public string DESC_NUM55 {get; set;}
		public string DESC_NUM56 {get; set;}
		public string DESC_NUM57 {get; set;}
		public string DESC_NUM58 {get; set;}
		public string DESC_NUM59 {get; set;}
		public string DESC_NUM60 {get; set;}
		public string DESC_NUM61 {get; set;}
		public string DESC_NUM62 {get; set;}
		public string DESC_NUM63 {get; set;}
		public string DESC_NUM64 {get; set;}
		/// <summary>
		/// Forty text slots, DESC_TXT01 to DESC_TXT40, each starting as an empty string.
		/// </summary>
		public string DESC_TXT01 {get; set;}
		public string DESC_TXT02 {get; set;}
		public string DESC_TXT03 {get; set;}
		public string DESC_TXT04 {get; set;}
		public string DESC_TXT05 {get; set;}
		public string DESC_TXT06 {get; set;}
		public string DESC_TXT07 {get; set;}
		public string DESC_TXT08 {get; set;}
		public string DESC_TXT09 {get; set;}
		public string DESC_TXT10 {get; set;}
		public string DESC_TXT11 {get; set;}
		public string DESC_TXT12 {get; set;}
		public string DESC_TXT13 {get; set;}
		public string DESC_TXT14 {get; set;}
		public string DESC_TXT15 {get; set;}
		public string DESC_TXT16 {get; set;}
		public string DESC_TXT17 {get; set;}
		public string DESC_TXT18 {get; set;}
		public string DESC_TXT19 {get; set;}
		public string DESC_TXT20 {get; set;}
		public string DESC_TXT21 {get; set;}
		public string DESC_TXT22 {get; set;}
		public string DESC_TXT23 {get; set;}
		public string DESC_TXT24 {get; set;}
		public string DESC_TXT25 {get; set;}
		public string DESC_TXT26 {get; set;}
		public string DESC_TXT27 {get; set;}
		public string DESC_TXT28 {get; set;}
		public string DESC_TXT29 {get; set;}
		public string DESC_TXT30 {get; set;}
		public string DESC_TXT31 {get; set;}
		public string DESC_TXT32 {get; set;}
		public string DESC_TXT33 {get; set;}
		public string DESC_TXT34 {get; set;}
		public string DESC_TXT35 {get; set;}
		public string DESC_TXT36 {get; set;}
		public string DESC_TXT37 {get; set;}
		public string DESC_TXT38 {get; set;}
		public string DESC_TXT39 {get; set;}
		public string DESC_TXT40 {get; set;}
		/// <summary>
		/// The twenty DATE slots and the ten BOOL slots are typed string, not DateTime or bool, so
		/// no parsing happens here; an empty string is their unset state, and turning them into
		/// dates or flags is left to whoever reads them.
		/// </summary>
		public string DESC_DATE01 {get; set;}
		public string DESC_DATE02 {get; set;}
		public string DESC_DATE03 {get; set;}
		public string DESC_DATE04 {get; set;}
		public string DESC_DATE05 {get; set;}
		public string DESC_DATE06 {get; set;}
		public string DESC_DATE07 {get; set;}
		public string DESC_DATE08 {get; set;}
		public string DESC_DATE09 {get; set;}
		public string DESC_DATE10 {get; set;}
		public string DESC_DATE11 {get; set;}
		public string DESC_DATE12 {get; set;}
		public string DESC_DATE13 {get; set;}
		public string DESC_DATE14 {get; set;}
		public string DESC_DATE15 {get; set;}
		public string DESC_DATE16 {get; set;}
		public string DESC_DATE17 {get; set;}
		public string DESC_DATE18 {get; set;}
		public string DESC_DATE19 {get; set;}
		public string DESC_DATE20 {get; set;}
		public string DESC_BOOL01 {get; set;}
		public string DESC_BOOL02 {get; set;}
		public string DESC_BOOL03 {get; set;}
		public string DESC_BOOL04 {get; set;}
		public string DESC_BOOL05 {get; set;}
		public string DESC_BOOL06 {get; set;}
		public string DESC_BOOL07 {get; set;}
		public string DESC_BOOL08 {get; set;}
		public string DESC_BOOL09 {get; set;}
		public string DESC_BOOL10 {get; set;}
		/// <summary>
		/// UZADD_TIME and UZCHG_TIME are plain strings as well and start empty.
		/// </summary>
		public string UZADD_TIME {get; set;}
		public string UZCHG_TIME {get; set;}
		public string UCNTLK {get; set;}
		/// <summary>
		/// ROW_COUNT and COLUMN_COUNT start at 0 and are ordinary settable integers; nothing in
		/// this class keeps them in step with any data.
		/// </summary>
		public int ROW_COUNT {get; set;}
		public int COLUMN_COUNT {get; set;}
		public string WUID_CODE {get; set;}
		public string CULTURE_ID {get; set;}
		public string BPN_NAME {get; set;}
		public string UPBN_NAME {get; set;}
		public string SVIA_NAME {get; set;}
		public string CCY_NAME {get; set;}
		public string FORW_NAME {get; set;}

		/// <summary>
		/// Sets the inherited Format first and then every property, so a new instance is fully
		/// populated before any caller reads it; a property added above without a line here would
		/// start as null (string) or 0 (numeric) instead of the empty-string default the others
		/// follow.
		/// </summary>
		public UID02119DE()
		{
			_Column_State = "";
			// Format comes from VConfig; these lines tie the instance to language EN, user BASE
			// and the QID02119D query file, the same query code the view class stores as
			// ZZUSQL_CODE and gives its grid panel.
			this.Format.Language = "EN";
			this.Format.User = "BASE";
			this.Format.CqlFile = "QID02119D";
			UPBN_CODE="";
			CPRV_CODE="";
			CRDT_MAX=(0);
			CRDT_UPDDN=(0);
			CHECK_DAY=(0);
			CHECK_OFF=(0);
			RBNK_NAME="";
			RBNK_ADDR="";
			RBNK_TEL="";
			RBNK_ACC="";
			RBNK_NID="";
			RBNK_TEA="";
			CBNK_NAME="";
			CBNK_ADDR="";
			CBNK_TEL="";
			CBNK_ACC="";
			CBNK_NID="";
			CBNK_TEA="";
			// The doubled parentheses do not change the value; the literal still carries two
			// decimal places, as do the other rate defaults below.
			RATE_DEPO=((0.00m));
			DEPO_TYPE=(0);
			DEPO_THS="";
			RATE_TAXS=((0.00m));
			RATE_ADD=((0.00m));
			RATE_VATN=((0.00m));
			RATE_INSR=((0.00m));
			RATE_EXCH=((0.00m));
			DESC_INSR="";
			DESC_EXCH="";
			DESC_VATN="";
			DESC_NUM01="";
			DESC_NUM02="";
			DESC_NUM03="";
			DESC_NUM04="";
			DESC_NUM05="";
			DESC_NUM06="";
			DESC_NUM07="";
			DESC_NUM08="";
			DESC_NUM09="";
			DESC_NUM10="";
			DESC_NUM11="";
			DESC_NUM12="";
			DESC_NUM13="";
			DESC_NUM14="";
			DESC_NUM15="";
			DESC_NUM16="";
			DESC_NUM17="";
			DESC_NUM18="";
			DESC_NUM19="";
			DESC_NUM20="";
			DESC_NUM21="";
			DESC_NUM22="";
			DESC_NUM23="";
			DESC_NUM24="";
			DESC_NUM25="";
			DESC_NUM26="";
			DESC_NUM27="";
			DESC_NUM28="";
			DESC_NUM29="";
			DESC_NUM30="";
			DESC_NUM31="";
			DESC_NUM32="";
			DESC_NUM33="";
			DESC_NUM34="";
			DESC_NUM35="";
			DESC_NUM36="";
			DESC_NUM37="";
			DESC_NUM38="";
			DESC_NUM39="";
			DESC_NUM40="";
			DESC_NUM41="";
			DESC_NUM42="";
			DESC_NUM43="";
			DESC_NUM44="";
			DESC_NUM45="";
			DESC_NUM46="";
			DESC_NUM47="";
			DESC_NUM48="";
			DESC_NUM49="";
			DESC_NUM50="";
			DESC_NUM51="";
			DESC_NUM52="";
			DESC_NUM53="";
			DESC_NUM54="";
			DESC_NUM55="";
			DESC_NUM56="";
			DESC_NUM57="";
			DESC_NUM58="";
			DESC_NUM59="";
			DESC_NUM60="";
			DESC_NUM61="";
			DESC_NUM62="";
			DESC_NUM63="";
			DESC_NUM64="";
			DESC_TXT01="";
			DESC_TXT02="";
			DESC_TXT03="";
			DESC_TXT04="";
			DESC_TXT05="";
			DESC_TXT06="";
			DESC_TXT07="";
			DESC_TXT08="";
			DESC_TXT09="";
			DESC_TXT10="";
			DESC_TXT11="";
			DESC_TXT12="";
			DESC_TXT13="";
			DESC_TXT14="";
			DESC_TXT15="";
			DESC_TXT16="";
			DESC_TXT17="";
			DESC_TXT18="";
			DESC_TXT19="";
			DESC_TXT20="";
			DESC_TXT21="";
			DESC_TXT22="";
			DESC_TXT23="";
			DESC_TXT24="";
			DESC_TXT25="";
			DESC_TXT26="";
			DESC_TXT27="";
			DESC_TXT28="";
			DESC_TXT29="";
			DESC_TXT30="";
			DESC_TXT31="";
			DESC_TXT32="";
			DESC_TXT33="";
			DESC_TXT34="";
			DESC_TXT35="";
			DESC_TXT36="";
			DESC_TXT37="";
			DESC_TXT38="";
			DESC_TXT39="";
			DESC_TXT40="";
			DESC_DATE01="";
			DESC_DATE02="";
			DESC_DATE03="";
			DESC_DATE04="";
			DESC_DATE05="";
			DESC_DATE06="";
			DESC_DATE07="";
			DESC_DATE08="";
			DESC_DATE09="";
			DESC_DATE10="";
			DESC_DATE11="";
			DESC_DATE12="";
			DESC_DATE13="";
			DESC_DATE14="";
			DESC_DATE15="";
			DESC_DATE16="";
			DESC_DATE17="";
			DESC_DATE18="";
			DESC_DATE19="";
			DESC_DATE20="";
			DESC_BOOL01="";
			DESC_BOOL02="";
			DESC_BOOL03="";
			DESC_BOOL04="";
			DESC_BOOL05="";
			DESC_BOOL06="";
			DESC_BOOL07="";
			DESC_BOOL08="";
			DESC_BOOL09="";
			DESC_BOOL10="";
			UZADD_TIME="";
			UZCHG_TIME="";
			UCNTLK="";
			ROW_COUNT=(0);
			COLUMN_COUNT=(0);
			WUID_CODE="";
			CULTURE_ID="";
			BPN_NAME="";
			UPBN_NAME="";
			SVIA_NAME="";
			CCY_NAME="";
			FORW_NAME="";
		}

		/// <summary>
		/// Pass-through to _Column_State with no validation; assigning null here makes the getter
		/// return null, unlike the empty default.
		/// </summary>
		public string Column_State
		{
			get {return _Column_State;}
			set {_Column_State = value;}
		}
	}
}
