-- The Share module's database: the tables, views and functions that its jobs use, with the
-- columns that the code reads or writes, and the fixed rows that it looks up. Each DataSet table is
-- saved into the table of the same name (DataAccess.DataBase). R = 1 marks a removed row, T <> 0 a
-- row that is not current. Text columns are citext, so that they compare without regard to case, as
-- under SQL Server's default collation. Loaded by stubs/SqlServer/start-db.sh.

-- Places: villages, taluks and districts, each under its parent.
CREATE TABLE PlaceMast (
    PlaceMastID citext PRIMARY KEY,
    PlaceName citext DEFAULT '',
    PlaceNameK citext DEFAULT '',
    Type smallint DEFAULT 0,
    ParentID citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- What a save sends to the head office (DataBase.UpdateDataForHO).
CREATE TABLE HOData (
    HODataID citext PRIMARY KEY,
    TableName citext,
    KeyID citext,
    EntryType smallint,
    Data citext,
    EDt timestamp,
    Sent smallint DEFAULT 0
);

-- Number series (DataAccess.NomastDB): from FromDt on, numbers are Pfix + serial padded with zeros
-- to Width + Sfix; NoEntryType 0 = made automatically, 1 = entered by hand.
CREATE TABLE NoMast (
    NoMastID citext,
    FromDt timestamp DEFAULT '1900-01-01',
    NoEntryType smallint DEFAULT 0,
    Pfix citext DEFAULT '',
    Sfix citext DEFAULT '',
    Width integer DEFAULT 0,
    LastNo integer DEFAULT 0,
    NoGenCode citext DEFAULT '',
    PRIMARY KEY (NoMastID, FromDt)
);
INSERT INTO NoMast (NoMastID, Pfix) VALUES ('#NMT89', 'M');

-- Configuration switches (BusinessRules.ConfigMast): LocID '' holds the value for all branches.
CREATE TABLE ConfigMast (
    ConfigMastID citext,
    LocID citext DEFAULT '',
    NumValue numeric(18,2) DEFAULT 0,
    StrValue citext DEFAULT '',
    PRIMARY KEY (ConfigMastID, LocID)
);
INSERT INTO ConfigMast (ConfigMastID) VALUES ('#CM395'), ('#CM414'), ('#CM664'), ('#CM675'), ('#CM700'), ('#CM808');

CREATE TABLE AcConfig (
    ConfigMastID citext,
    AcMastID citext,
    NumValue numeric(18,2) DEFAULT 0,
    PRIMARY KEY (ConfigMastID, AcMastID)
);

-- Vouchers: each line posts Cr or Dr to a ledger (AcMastId) for a sub-account (AcSubId) under a head.
CREATE TABLE BillMast (
    BillMastID citext PRIMARY KEY,
    BillNo citext DEFAULT '',
    Dt timestamp,
    TNo citext DEFAULT '',
    LocID citext,
    SecID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    MID citext,
    VcTypeSubId citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

CREATE TABLE Voucher (
    VoucherID citext PRIMARY KEY,
    BillMastID citext,
    AcMastID citext,
    AcHeadID citext,
    AcSubID citext,
    Dt timestamp,
    Cr numeric(18,2) DEFAULT 0,
    Dr numeric(18,2) DEFAULT 0,
    LocID citext,
    SecID citext,
    Remark citext DEFAULT '',
    CqLeafNo citext DEFAULT '',
    DescAcMastID citext,
    DescAcSubID citext,
    MandiMastID citext,
    EDt timestamp,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Tables that the DataSets save.
CREATE TABLE AcMast (
    AcMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    Type smallint DEFAULT 0,
    AcParentId citext,
    NomastId citext,
    noEntryType smallint DEFAULT 0,
    AcOpenDt timestamp,
    AcActId citext,
    AcSuperId citext,
    BalSheet smallint DEFAULT 0,
    HasSubAc smallint DEFAULT 0,
    LinkSub smallint DEFAULT 0,
    Inveffect smallint DEFAULT 0,
    PartyMastId citext,
    isFromCenter smallint DEFAULT 0,
    salute citext DEFAULT '',
    Name citext DEFAULT '',
    Prelation citext DEFAULT '',
    PName citext DEFAULT '',
    DoorNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    Post citext DEFAULT '',
    PinCode citext DEFAULT '',
    Account citext DEFAULT '',
    AccountK citext DEFAULT '',
    Pfix citext DEFAULT '',
    Pzero citext DEFAULT '',
    VcNo integer DEFAULT 0,
    Sfix citext DEFAULT '',
    IsClosed smallint DEFAULT 0,
    PrintOrder integer DEFAULT 0,
    QuickAdd integer DEFAULT 0,
    DrCr smallint DEFAULT 0,
    EccNo citext DEFAULT ''
);

CREATE TABLE AcmastK (
    AcmastKID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    PartyMastId citext,
    Lang citext DEFAULT '',
    SaluteK citext DEFAULT '',
    NameK citext DEFAULT '',
    PNameK citext DEFAULT ''
);

CREATE TABLE AcMem (
    AcMemID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    PartyMastId citext,
    DesignationId citext,
    ShareRate numeric(18,2) DEFAULT 0
);

CREATE TABLE AcExtra (
    AcExtraID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    DpAcParentId citext,
    DpAcmastId citext,
    BmrNo citext DEFAULT '',
    BmrDt timestamp,
    AcSubBaseId citext,
    IgnorePay smallint DEFAULT 0,
    PartyMemId citext
);

CREATE TABLE AcOp (
    AcOpID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    OpAmt numeric(18,2) DEFAULT 0,
    OpCr numeric(18,2) DEFAULT 0,
    OpDr numeric(18,2) DEFAULT 0,
    OpProduct numeric(18,2) DEFAULT 0,
    BookBeginDT timestamp
);

CREATE TABLE AcNote (
    AcNoteID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    Note citext DEFAULT ''
);

CREATE TABLE Nominee (
    NomineeID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    PartyMastId citext,
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    RelationID citext,
    Add1 citext DEFAULT '',
    BirthDt timestamp,
    GuarName citext DEFAULT '',
    GuarAdd1 citext DEFAULT '',
    Minor smallint DEFAULT 0,
    Dt timestamp
);

CREATE TABLE PledgeSalary (
    PledgeSalaryID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    AcMastID citext,
    PaySalDmdMastID citext,
    Remark citext DEFAULT ''
);

CREATE TABLE logmast (
    LogMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    AP citext DEFAULT '',
    TNo citext DEFAULT '',
    TableName citext DEFAULT '',
    KeyID citext DEFAULT '',
    EntryType smallint DEFAULT 0,
    logdesc citext DEFAULT ''
);

CREATE TABLE shgDistrict (
    SHGDISTRICTID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    DISTRICTID citext,
    DISTRICTCODE citext DEFAULT '',
    BID citext,
    UID citext,
    UN citext DEFAULT '',
    mid citext DEFAULT '',
    aid citext,
    AP citext DEFAULT '',
    UC citext DEFAULT '',
    UCID citext
);

CREATE TABLE ShgTaluk (
    SHGTALUKID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    TALUKID citext,
    SHGDISTRICTID citext,
    TALUKCODE citext DEFAULT '',
    BID citext,
    UID citext,
    UN citext DEFAULT '',
    MID citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    UC citext DEFAULT '',
    UCID citext
);

CREATE TABLE ShgCentre (
    ShgCentreID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    Name citext DEFAULT ''
);

CREATE TABLE shgCircle (
    ShgCircleID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    Code citext DEFAULT '',
    ShgTalukId citext,
    AnimatorAcHeadId citext,
    SuperWiserAcHeadId citext,
    ShgCentreId citext,
    AnimatorAcSubId citext,
    SuperWiserAcSubId citext
);

CREATE TABLE ShgPromoter (
    ShgPromoterID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    UID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    name citext DEFAULT '',
    isown smallint DEFAULT 0,
    Type smallint DEFAULT 0,
    parentID citext
);

CREATE TABLE PartyMast (
    PartyMastId citext PRIMARY KEY,
    SlNo integer DEFAULT 0,
    CasteId citext,
    CategoryId citext,
    BirthDt timestamp,
    MobileNo citext DEFAULT '',
    Email citext DEFAULT '',
    ResPhoneCode citext DEFAULT '',
    ResPhoneNo citext DEFAULT '',
    OfficePhoneCode citext DEFAULT '',
    OfficePhoneNo citext DEFAULT '',
    PartyNo citext DEFAULT '',
    OrgTypeId citext,
    NoMastId citext,
    Pfix citext DEFAULT '',
    Vcno integer DEFAULT 0,
    Sfix citext DEFAULT '',
    Name citext DEFAULT '',
    Pname citext DEFAULT '',
    DoorNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    post citext DEFAULT '',
    PinCode citext DEFAULT '',
    VillageId citext,
    AreaId citext,
    ComAddressId citext,
    OccupationId citext,
    DesignationId citext,
    uid citext,
    Ucid citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    Bid citext,
    Tno citext DEFAULT '',
    UN citext DEFAULT '',
    Ap citext DEFAULT '',
    UC citext DEFAULT '',
    AId citext,
    EDt timestamp,
    QuickAdd integer DEFAULT 0,
    MemberNo citext DEFAULT '',
    mid citext,
    LocId citext,
    SecId citext,
    Prelation citext DEFAULT '',
    salute citext DEFAULT '',
    NoEntryType smallint DEFAULT 0,
    sex citext DEFAULT '',
    Grade citext DEFAULT '',
    KindId citext,
    PhId citext,
    Dt timestamp,
    isFromCenter integer DEFAULT 0,
    NoLocid citext,
    IspmtAsPrst integer DEFAULT 0,
    FaxNo citext DEFAULT '',
    PanNo citext DEFAULT '',
    GroupSupId citext,
    IsExpired smallint DEFAULT 0,
    IntroPartyId citext,
    IntroName citext DEFAULT '',
    MemId citext,
    OrgSaluteId citext,
    MemHdPfix citext DEFAULT '',
    MemNoPfix citext DEFAULT '',
    MemNoVcno integer DEFAULT 0,
    MemNoSfix citext DEFAULT '',
    Pzero citext DEFAULT '',
    MemNoPzero citext DEFAULT '',
    MemHdId citext,
    PinMastId citext,
    GroupSexId citext,
    Type smallint DEFAULT 0,
    ParentId citext,
    AskMem smallint DEFAULT 0,
    MobileCode citext DEFAULT '',
    ComAddMastID citext,
    ExtCode citext DEFAULT '',
    ExtPhoto integer DEFAULT 0,
    MemShortAc citext DEFAULT '',
    PriPartyMastId citext,
    RefNo citext DEFAULT '',
    CDt timestamp DEFAULT localtimestamp
);

CREATE TABLE PartyMastK (
    PartyMastKID citext PRIMARY KEY,
    PartyMastId citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID citext,
    SlNo integer DEFAULT 0,
    LocId citext,
    EDT timestamp,
    PhId citext,
    NameK citext DEFAULT '',
    PnameK citext DEFAULT '',
    DoorNoK citext DEFAULT '',
    Add1K citext DEFAULT '',
    Add2K citext DEFAULT '',
    Add3K citext DEFAULT '',
    PostK citext DEFAULT '',
    Lang citext DEFAULT '',
    Tno citext DEFAULT '',
    SaluteK citext DEFAULT ''
);

CREATE TABLE PartyExtra (
    PartyExtraID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    IsRcvForm15 smallint DEFAULT 0,
    RationCrdNo citext DEFAULT '',
    VoterIdNo citext DEFAULT '',
    TotFMembers smallint DEFAULT 0,
    TotDepdents smallint DEFAULT 0,
    TDSPartyClassID citext,
    TaxSectionID citext,
    ShgPromoterID citext,
    IdNtMark1 citext DEFAULT '',
    IdNtMark2 citext DEFAULT '',
    ShgDistrictId citext,
    ShgTalukId citext,
    ShgCircleID citext,
    IsMemGrp smallint DEFAULT 0,
    OrgMastId citext,
    OrgBrMastId citext,
    OrgAcNo citext DEFAULT '',
    Minor smallint DEFAULT 0,
    GnPartyMastId citext,
    AddProofType smallint DEFAULT 0,
    PassportNo citext DEFAULT '',
    DLNo citext DEFAULT '',
    EduId citext,
    BloodGroup citext DEFAULT '',
    IsSms smallint DEFAULT 0,
    IsEmail smallint DEFAULT 0,
    AgeOnOpDt smallint DEFAULT 0,
    DOBProofType smallint DEFAULT 0,
    AadharIdNo citext DEFAULT '',
    IsPausePost smallint DEFAULT 0,
    IsBorrower smallint DEFAULT 0,
    BorrowDt timestamp,
    PFNo citext DEFAULT '',
    OID citext,
    RationCrdType smallint DEFAULT 0,
    IsHandiCap smallint DEFAULT 0,
    RupayCardNo citext DEFAULT '',
    IsIVR smallint DEFAULT 0,
    GstNo citext DEFAULT ''
);

CREATE TABLE PartyMem (
    PartyMemId citext PRIMARY KEY,
    PartyMastId citext,
    DesignationId citext,
    ShareRate numeric(18,2) DEFAULT 0,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    BID citext,
    LocId citext,
    EDT timestamp,
    PhId citext,
    PartyChildId citext,
    Tno citext DEFAULT '',
    CODE citext DEFAULT '',
    JOINDT timestamp,
    CASTEID citext,
    salute citext DEFAULT '',
    name citext DEFAULT '',
    Pname citext DEFAULT '',
    prelation citext DEFAULT '',
    doorno citext DEFAULT '',
    add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    Post citext DEFAULT '',
    pinCode citext DEFAULT '',
    sex citext DEFAULT '',
    PinMastId citext,
    AGE numeric(18,2) DEFAULT 0,
    PHONECODE citext DEFAULT '',
    PHONENO citext DEFAULT '',
    DOB timestamp
);

CREATE TABLE PartyLand (
    PartyLandID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    SarveNo citext DEFAULT '',
    Theerve citext DEFAULT '',
    Remark citext DEFAULT '',
    Extent citext DEFAULT '',
    LandTypeId citext,
    VillageId citext,
    LndOwner citext DEFAULT '',
    Amount numeric(18,2) DEFAULT 0,
    East numeric(18,2) DEFAULT 0,
    West numeric(18,2) DEFAULT 0,
    North numeric(18,2) DEFAULT 0,
    South numeric(18,2) DEFAULT 0,
    HouseNO citext DEFAULT '',
    LandAmount numeric(18,2) DEFAULT 0,
    BldgAmount numeric(18,2) DEFAULT 0
);

CREATE TABLE Address (
    AddressId citext PRIMARY KEY,
    SlNo integer DEFAULT 0,
    AddcategoryId citext,
    PartyMastId citext,
    Name citext DEFAULT '',
    Pname citext DEFAULT '',
    DoorNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    post citext DEFAULT '',
    PinCode citext DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID citext,
    LocId citext,
    EDT timestamp,
    Prelation citext DEFAULT '',
    salute citext DEFAULT '',
    PhId citext,
    ComPhonecode citext DEFAULT '',
    ComPhoneNo citext DEFAULT '',
    MobileNo citext DEFAULT '',
    OrgSaluteId citext,
    Tno citext DEFAULT '',
    PinMastId citext,
    MobileCode citext DEFAULT '',
    ComAddMastID citext,
    VillageId citext
);

CREATE TABLE AddressK (
    AddressKID citext PRIMARY KEY,
    AddressID citext,
    PartyMastId citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID citext,
    SlNo integer DEFAULT 0,
    LocId citext,
    EDT timestamp,
    PhId citext,
    NameK citext DEFAULT '',
    PnameK citext DEFAULT '',
    DoorNoK citext DEFAULT '',
    Add1K citext DEFAULT '',
    Add2K citext DEFAULT '',
    Add3K citext DEFAULT '',
    PostK citext DEFAULT '',
    Lang citext DEFAULT '',
    Tno citext DEFAULT '',
    SaluteK citext DEFAULT ''
);

CREATE TABLE PartyNote (
    PartyNoteID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    Remark citext DEFAULT '',
    PartyMastId citext
);

CREATE TABLE PartyHouse (
    PartyHouseID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    HouseNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Area numeric(18,2) DEFAULT 0,
    Amount numeric(18,2) DEFAULT 0,
    Remark citext DEFAULT ''
);

CREATE TABLE PartyMachine (
    PartyMachineID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    MachItemId citext,
    MachNo citext DEFAULT '',
    Amount numeric(18,2) DEFAULT 0,
    Remark citext DEFAULT ''
);

CREATE TABLE PhotoMast (
    PhotoMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    ImageData bytea,
    ImageCode citext DEFAULT '',
    PartyNo citext DEFAULT '',
    Name citext DEFAULT ''
);

CREATE TABLE ComAddMast (
    ComAddMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    RefName citext DEFAULT '',
    DoorNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    Post citext DEFAULT '',
    PinCode citext DEFAULT '',
    PinMastId citext,
    AddClassCode citext DEFAULT '',
    HComAddMastID citext,
    Dt timestamp
);

CREATE TABLE ComAddMastK (
    ComAddMastKID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    ComAddMastID citext,
    RefNameK citext DEFAULT '',
    Add1K citext DEFAULT '',
    Add2K citext DEFAULT '',
    Add3K citext DEFAULT '',
    PostK citext DEFAULT '',
    Lang citext DEFAULT ''
);

CREATE TABLE FingerMast (
    FingerMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    PartyMastId citext,
    BioCode bytea,
    FingerCode citext DEFAULT '',
    BioImage bytea,
    PartyNo citext DEFAULT '',
    Name citext DEFAULT ''
);

CREATE TABLE MeetingMast (
    MeetingMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    Dt timestamp,
    Pfix citext DEFAULT '',
    Vcno integer DEFAULT 0,
    Sfix citext DEFAULT '',
    MeetingNo citext DEFAULT '',
    AcParentId citext,
    AcMastId citext,
    NoMastId citext,
    NoEntryType smallint DEFAULT 0
);

CREATE TABLE MeetingDet (
    MeetingDetID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    MeetingMastId citext,
    AcmastId citext
);

CREATE TABLE MeetingRes (
    MeetingResID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    MeetingMastId citext,
    Resolno citext DEFAULT '',
    Resols citext DEFAULT '',
    MSubject citext DEFAULT ''
);

CREATE TABLE GBAtndMast (
    GBAtndMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    Dt timestamp,
    GBDt timestamp
);

CREATE TABLE GBAtndDet (
    GBAtndDetID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    GBAtndMastId citext,
    AcmastId citext,
    IsPresent smallint DEFAULT 0,
    AtndSource smallint DEFAULT 0
);

CREATE TABLE ncscrop (
    NCSCROPID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    Name citext DEFAULT '',
    ncsunitid citext,
    porder integer DEFAULT 0,
    namek citext DEFAULT ''
);

CREATE TABLE NcsMast (
    NcsMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    FromDt timestamp,
    ToDt timestamp,
    RefNo citext DEFAULT '',
    Acres numeric(18,2) DEFAULT 0,
    AcMastId citext,
    AcHeadId citext,
    AcSubId citext,
    Remark citext DEFAULT '',
    TotAmount numeric(18,2) DEFAULT 0,
    SNo citext DEFAULT ''
);

CREATE TABLE NcsDet (
    NCSDETID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    NcsMastId citext,
    NcsCropID citext,
    Rate numeric(18,2) DEFAULT 0,
    Qty numeric(18,2) DEFAULT 0,
    Amount numeric(18,2) DEFAULT 0,
    NcsUnitID citext
);

CREATE TABLE NcsRateMast (
    NCSRATEMASTID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    RefNo citext DEFAULT '',
    Date timestamp
);

CREATE TABLE NcsRateDet (
    NCSRATEDETID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    NcsRateMastID citext,
    ncsCropId citext,
    Rate numeric(18,2),
    ncsUnitID citext
);

CREATE TABLE YashMast (
    YashMastID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    MID citext,
    OID citext,
    UN citext DEFAULT '',
    UCID citext,
    UC citext DEFAULT '',
    AID citext,
    AP citext DEFAULT '',
    SecID citext,
    TNo citext DEFAULT '',
    AcMastID citext,
    FactAcMastID citext,
    FromDt timestamp,
    ToDt timestamp,
    IsNew smallint DEFAULT 0,
    ParentID citext,
    Dt timestamp,
    TotalAmount numeric(18,2) DEFAULT 0
);

CREATE TABLE YashMem (
    YashMemID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    YashMastID citext,
    AcMastID citext,
    Name citext DEFAULT '',
    salute citext DEFAULT '',
    PName citext DEFAULT '',
    Prelation citext DEFAULT '',
    DoorNo citext DEFAULT '',
    Add1 citext DEFAULT '',
    Add2 citext DEFAULT '',
    Add3 citext DEFAULT '',
    post citext DEFAULT '',
    Pincode citext DEFAULT '',
    sex citext DEFAULT '',
    age numeric(18,2) DEFAULT 0,
    FactAcMAstId citext,
    BaseID citext,
    isNew integer DEFAULT 0,
    ParentId citext,
    PartyChildID citext,
    RelationID citext,
    Amount numeric(18,2) DEFAULT 0,
    PinMastID citext,
    PartyMastID citext,
    PartyMemID citext,
    AadharIdNo citext
);

-- The closing balance (Cr - Dr) of a sub-account in a ledger up to a date: its opening balance (in
-- its head's ledger) and its live voucher lines, of one branch and section or of '#ALL'. Its parameters
-- are written qualified where a table has a column of the same name (in PostgreSQL the column would win).
CREATE FUNCTION SubAcClBal(acSubId citext, ledgerId citext, toDt citext, yearStartDt citext, locId citext, secId citext)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT COALESCE((SELECT SUM(OpCr - OpDr) FROM AcOp INNER JOIN AcMast ON AcOp.AcMastID = AcMast.AcMastID
            WHERE AcOp.AcMastID = SubAcClBal.acSubId AND AcMast.AcParentId = SubAcClBal.ledgerId AND AcOp.R = 0), 0)
        + COALESCE((SELECT SUM(Cr - Dr) FROM Voucher WHERE Voucher.AcSubID = SubAcClBal.acSubId AND Voucher.AcMastID = SubAcClBal.ledgerId
            AND Voucher.Dt < CAST(SubAcClBal.toDt AS date) + 1 AND Voucher.R = 0 AND Voucher.T = 0
            AND (SubAcClBal.locId = '#ALL' OR Voucher.LocID = SubAcClBal.locId) AND (SubAcClBal.secId = '#ALL' OR Voucher.SecID = SubAcClBal.secId)), 0)
$$;

CREATE VIEW ShgDistrictView AS
    SELECT ShgDistrict.ShgDistrictID, ShgDistrict.DistrictID, ShgDistrict.DistrictCode, PlaceMast.PlaceName,
        ShgDistrict.R, ShgDistrict.T
    FROM ShgDistrict LEFT JOIN PlaceMast ON ShgDistrict.DistrictID = PlaceMast.PlaceMastID;

CREATE VIEW ShgTalukAll AS
    SELECT ShgTaluk.ShgTalukID, ShgTaluk.TalukID, ShgTaluk.ShgDistrictID, ShgTaluk.TalukCode, PlaceMast.PlaceName,
        ShgTaluk.R, ShgTaluk.T, ShgTaluk.TNo
    FROM ShgTaluk LEFT JOIN PlaceMast ON ShgTaluk.TalukID = PlaceMast.PlaceMastID;

CREATE VIEW ShgTalukView AS
    SELECT ShgTalukID, TalukID, ShgDistrictID, TalukCode, PlaceName FROM ShgTalukAll WHERE R = 0 AND T = 0;

-- Meetings, general-body attendance and the NCS crop scheme.
-- An employee's designation (HrAcExtra, by account), shown against a meeting's attendees.
CREATE TABLE EmpDesig (
    EmpDesigID citext PRIMARY KEY,
    Name citext DEFAULT ''
);

CREATE TABLE HrAcExtra (
    HrAcExtraID citext PRIMARY KEY,
    AcMastID citext,
    EmpDesigID citext
);

-- The units that NCS crops are measured in.
CREATE TABLE NcsUnit (
    NcsUnitID citext PRIMARY KEY,
    Name citext DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- ===== Parties (PartyMast, PartyHead, PartyMem, PhotoMast, ComAddMast, FingerMast, AcMem) =====

-- The log of photo, signature and fingerprint changes, with the DataSet before the change (xmlds).
CREATE TABLE PhotoLog (
    PhotoLogID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    LocID citext,
    EDt timestamp,
    PhID citext,
    TNo citext DEFAULT '',
    FactId citext,
    Mid citext,
    Oid citext,
    UcId citext,
    Aid citext,
    Ap citext DEFAULT '',
    UN citext DEFAULT '',
    UC citext DEFAULT '',
    FactTblName citext DEFAULT '',
    xmlds citext
);

-- The date of the last exchange with the head office, by kind (BusinessRules.VPN_Helper).
CREATE TABLE HOLastDate (
    HOLastDateID citext PRIMARY KEY,
    LastDt timestamp
);

-- Branches and sections: the prefix of their numbers; IsHO = 1 marks the head office.
CREATE TABLE LocSec (
    LocSecId citext PRIMARY KEY,
    Name citext DEFAULT '',
    brpfix citext DEFAULT '',
    IsHO smallint DEFAULT 0,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Post offices; pick-list codes (PLType e.g. #SALUTE); general masters (occupation, designation,
-- salutes of organisations, land types, machine items); the host's menu items.
CREATE TABLE PinMast (
    PinMastID citext PRIMARY KEY,
    PinCode citext DEFAULT '',
    Post citext DEFAULT '',
    PostK citext DEFAULT '',
    DistrictID citext,
    R smallint DEFAULT 0
);
CREATE TABLE PLCodeMast (
    PLCodeMastID citext PRIMARY KEY,
    PLType citext,
    Code citext DEFAULT '',
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    R smallint DEFAULT 0
);
CREATE TABLE AllMast (
    AllMastId citext PRIMARY KEY,
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    R smallint DEFAULT 0
);
CREATE TABLE MenuMast (
    MenuMastID citext PRIMARY KEY,
    FormID citext DEFAULT '',
    R smallint DEFAULT 0
);
INSERT INTO MenuMast (MenuMastID, FormID) VALUES ('#MPHOTO', 'ShareUI.PhotoMastDetail');

-- Banks and their branches, for a party's bank account.
CREATE TABLE OrgMast (
    OrgMastId citext PRIMARY KEY,
    OrgName citext DEFAULT '',
    OrgCode citext DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);
CREATE TABLE OrgbrMast (
    OrgBrMastId citext PRIMARY KEY,
    OrgMastId citext,
    BrName citext DEFAULT '',
    BrCode citext DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Tax forms of a party (FormType 1 = 15G, 2 = 15H, 3 = 80G) and TDS lines of bills.
CREATE TABLE TDSDocM (
    TDSDocMID citext PRIMARY KEY,
    PartyMastId citext,
    FormType smallint DEFAULT 0,
    FYSdt timestamp,
    FYEdt timestamp,
    EDt timestamp,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);
CREATE TABLE votdsdet (
    VoTDSDetID citext PRIMARY KEY,
    BillMastID citext,
    PartyMastId citext,
    EDt timestamp
);

-- Other records that point at a party: a merge of parties moves them to the party kept.
CREATE TABLE PayOrgMast (PayOrgMastID citext PRIMARY KEY, PartyMastId citext, salute citext DEFAULT '', Name citext DEFAULT '', EDt timestamp);
CREATE TABLE PayOrgMastK (PayOrgMastKID citext PRIMARY KEY, PartyMastId citext, SaluteK citext DEFAULT '', NameK citext DEFAULT '', EDt timestamp);
CREATE TABLE AppUser (AppUserID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE NcpDet (NcpDetID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE SalAllowAc (SalAllowAcID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE SalDeductAc (SalDeductAcID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE InsuMem (InsuMemID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE Surity (SurityID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE LnVerifyMast (LnVerifyMastID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE PayOrgEmp (PayOrgEmpID citext PRIMARY KEY, PartyMastId citext, EDt timestamp,
    PayOrgMastID citext, EmpNo citext DEFAULT '', R smallint DEFAULT 0, T smallint DEFAULT 0);
CREATE TABLE VoAssetExtra (VoAssetExtraID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);
CREATE TABLE VoSalDet (VoSalDetID citext PRIMARY KEY, PartyMastId citext, EDt timestamp);

-- The party heads that the code names, with their number series: #C the customers, #PG the SHG
-- promoter groups, numbered in each SHG district and taluk (NoGenCode DT). #CM395 is the age at
-- which a minor becomes major.
INSERT INTO NoMast (NoMastID, Pfix, Width) VALUES ('#C', 'C', 5);
INSERT INTO NoMast (NoMastID, Pfix, Width, NoGenCode) VALUES ('#PG', 'G', 3, 'DT');
INSERT INTO PartyMast (PartyMastId, Name, Type, NoMastId, OrgTypeId) VALUES ('#C', 'CUSTOMERS', 2, '#C', NULL), ('#PG', 'SHG PROMOTER GROUPS', 2, '#PG', '#SHG');
UPDATE ConfigMast SET NumValue = 18 WHERE ConfigMastID = '#CM395';

-- A village is a place under its taluk, a taluk under its district, a district under its state,
-- a state under its country.
CREATE VIEW Village AS
    SELECT PlaceMastID AS VillageId, PlaceName, PlaceNameK, ParentID, R, T FROM PlaceMast;

-- Castes (PartyMast.CasteId).
CREATE TABLE Caste (
    CasteID citext PRIMARY KEY,
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    R smallint DEFAULT 0
);

CREATE VIEW PartyAll AS
    SELECT pm.PartyMastId, pm.PartyNo, pm.Dt, pm.salute, pm.Name, pm.Prelation, pm.Pname, pm.DoorNo, pm.Add1, pm.Add2, pm.Add3,
        pm.post, pm.PinCode, area.PlaceName AS AreaName, area.PlaceNameK AS AreaNameK, vil.PlaceName AS VillageName, vil.PlaceNameK,
        tlk.PlaceName AS TalukName, tlk.PlaceNameK AS TalukNameK, dst.PlaceName AS DistrictName, dst.PlaceNameK AS DistrictNameK,
        st.PlaceName AS StateName, st.PlaceNameK AS StateNameK, cn.PlaceName AS CountryName, cn.PlaceNameK AS CountryNameK,
        pm.ResPhoneCode, pm.ResPhoneNo, pm.OfficePhoneCode, pm.OfficePhoneNo, pm.MobileCode, pm.MobileNo, pm.Email, pm.MemberNo,
        pm.MemShortAc, pm.MemId, pm.sex, pm.BirthDt, occ.Name AS OccupationName, des.Name AS DesignationName, pm.PanNo, pm.FaxNo,
        pe.RationCrdNo, pe.VoterIdNo, pe.IdNtMark1, pe.IdNtMark2, pe.AadharIdNo, pe.Minor, pe.AddProofType, pm.LocId, pm.SecId,
        pm.Pfix, pm.Vcno, pm.Sfix, pm.T, pm.R, pm.IsExpired, pm.ParentId, pm.UN, pm.PinMastId, pm.RefNo, pm.ComAddressId, pm.Tno, pm.Type,
        pe.AgeOnOpDt, des.NameK AS DesignationNameK, pm.CasteId, cst.Name AS CasteName, pm.MemHdPfix
    FROM PartyMast pm
        LEFT JOIN PartyExtra pe ON pe.PartyMastId = pm.PartyMastId AND pe.R = 0
        LEFT JOIN PlaceMast area ON area.PlaceMastID = pm.AreaId
        LEFT JOIN PlaceMast vil ON vil.PlaceMastID = pm.VillageId
        LEFT JOIN PlaceMast tlk ON tlk.PlaceMastID = vil.ParentID
        LEFT JOIN PlaceMast dst ON dst.PlaceMastID = tlk.ParentID
        LEFT JOIN PlaceMast st ON st.PlaceMastID = dst.ParentID
        LEFT JOIN PlaceMast cn ON cn.PlaceMastID = st.ParentID
        LEFT JOIN AllMast occ ON occ.AllMastId = pm.OccupationId
        LEFT JOIN AllMast des ON des.AllMastId = pm.DesignationId
        LEFT JOIN Caste cst ON cst.CasteID = pm.CasteId;

-- The live parties, for pick lists.
CREATE VIEW PartyList AS
    SELECT PartyMastId, PartyNo, MemberNo, Name, Pname, LocId, SecId, T, Prelation, DoorNo, Add1, Add2, Add3, post, PinCode
    FROM PartyMast WHERE R = 0;

-- A party with the address it is written to (the one that ComAddressId, #PA or #CA, names).
CREATE VIEW PartyAdd AS
    SELECT pm.PartyMastId, pm.PartyNo, pm.Name, pm.Pname, pm.LocId, pm.SecId, pm.R, pm.T, a.AddressId, a.AddcategoryId,
        a.DoorNo, a.Add1, a.Add2, a.Add3, a.post, a.PinCode
    FROM PartyMast pm INNER JOIN Address a ON a.PartyMastId = pm.PartyMastId AND a.AddcategoryId = pm.ComAddressId AND a.R = 0;

CREATE VIEW AddressAll AS
    SELECT a.PartyMastId, a.AddressId, a.AddcategoryId, a.Name, a.Pname, a.DoorNo, a.Add1, a.Add2, a.Add3, a.post, a.PinCode,
        a.Prelation, a.salute, a.OrgSaluteId, os.Name AS OrgSaluteName, os.NameK AS OrgSaluteNameK, a.T
    FROM Address a LEFT JOIN AllMast os ON os.AllMastId = a.OrgSaluteId
    WHERE a.R = 0;

CREATE VIEW PartyLandALL AS
    SELECT pl.*, v.PlaceName AS VillageName, lt.Name AS LandTypeName
    FROM PartyLand pl LEFT JOIN PlaceMast v ON v.PlaceMastID = pl.VillageId LEFT JOIN AllMast lt ON lt.AllMastId = pl.LandTypeId
    WHERE pl.R = 0;

CREATE VIEW PartyMachineALL AS
    SELECT pm.*, mi.Name AS MachItemName
    FROM PartyMachine pm LEFT JOIN AllMast mi ON mi.AllMastId = pm.MachItemId
    WHERE pm.R = 0;

CREATE VIEW ComAddAll AS SELECT * FROM ComAddMast WHERE R = 0;
CREATE VIEW ComAddAllK AS SELECT * FROM ComAddMastK WHERE R = 0;

-- Live accounts with their head (AcParent...) and party. ShortAc is the number without its zeros.
CREATE VIEW AcSubAll AS
    SELECT AcMast.AcMastID, AcMast.AcParentId, AcMast.Account, AcMast.Pfix, AcMast.VcNo, AcMast.Sfix,
        AcMast.Pfix || AcMast.VcNo || AcMast.Sfix AS ShortAc, AcMast.Type, AcMast.AcOpenDt, AcMast.EDt, AcMast.UN,
        AcMast.T, AcMast.TNo, AcMast.LocID, AcMast.SecID, AcMast.IsClosed, AcMast.PartyMastId, AcMast.salute,
        AcMast.Name, AcMast.Prelation, AcMast.PName, AcMast.DoorNo, AcMast.Add1, AcMast.Add2, AcMast.Add3,
        AcMast.Post, AcMast.PinCode, Head.Name AS AcParentName,
        (SELECT MAX(AcmastK.NameK) FROM AcmastK WHERE AcmastK.AcMastID = Head.AcMastID AND AcmastK.R = 0) AS AcParentNameK,
        Head.PrintOrder AS AcPrintOrder, PartyMast.PartyNo, PartyMast.MemberNo, PartyMast.MobileCode,
        PartyMast.MobileNo, PartyMast.Email, AcExtra.BmrNo, AcExtra.BmrDt, Head.Pfix AS AcPfix,
        COALESCE(NULLIF(AcMast.AcSuperId, ''), Head.AcSuperId) AS AcSuperId,
        PartyMast.MemHdPfix AS MemAcPfix, PartyMast.MemNoPfix, PartyMast.MemNoVcno, PartyMast.MemNoSfix, AcMast.R,
        Head.PrintOrder, AcMast.BalSheet, AcMast.LinkSub, AcMast.HasSubAc, AcMast.MID, PartyMast.VillageId,
        COALESCE(NULLIF(AcMast.AcActId, ''), Head.AcActId) AS AcActId, PartyAll.sex, PartyAll.BirthDt,
        PartyAll.ResPhoneCode, PartyAll.ResPhoneNo, PartyAll.OfficePhoneCode, PartyAll.OfficePhoneNo, PartyAll.AreaName,
        PartyAll.OccupationName, PartyAll.DesignationName, Category.Name AS CategoryName
    FROM AcMast
        LEFT JOIN AcMast Head ON AcMast.AcParentId = Head.AcMastID
        LEFT JOIN PartyMast ON AcMast.PartyMastId = PartyMast.PartyMastId
        LEFT JOIN PartyAll ON AcMast.PartyMastId = PartyAll.PartyMastId
        LEFT JOIN AllMast Category ON PartyMast.CategoryId = Category.AllMastId
        LEFT JOIN AcExtra ON AcMast.AcMastID = AcExtra.AcMastID AND AcExtra.R = 0
    WHERE AcMast.R = 0;

CREATE VIEW AcSub AS SELECT * FROM AcSubAll;

-- Share accounts (those under a head of the share capital group) with their head, branch (Br...),
-- the member's village, home branch and ids, and the connected deposit (DpAcmastId).
CREATE VIEW ShareViewAll AS
    SELECT AcMast.AcMastID, AcMast.AcParentId, AcMast.PartyMastId, AcMast.Account, AcMast.Pfix, AcMast.Pzero, AcMast.VcNo,
        AcMast.Sfix, AcMast.Pfix || AcMast.VcNo || AcMast.Sfix AS ShortAc, AcMast.salute, AcMast.Name, AcMast.Prelation,
        AcMast.PName, AcMast.DoorNo, AcMast.Add1, AcMast.Add2, AcMast.Add3, AcMast.Post, AcMast.PinCode,
        PlaceMast.PlaceName, PlaceMast.PlaceNameK, PartyExtra.AadharIdNo, PartyExtra.RupayCardNo, AcMast.R, AcMast.T,
        AcMast.LocID, AcMast.SecID, AcMast.AcOpenDt, AcMast.IsClosed, AcMast.BalSheet, AcMast.EccNo,
        Head.Pfix AS AcPfix, Head.DrCr, Head.AcSuperId, Head.AcActId, Head.PrintOrder, Head.Name AS AcParentName,
        (SELECT MAX(AcmastK.NameK) FROM AcmastK WHERE AcmastK.AcMastID = Head.AcMastID AND AcmastK.R = 0) AS AcParentNameK,
        LocSec.brpfix AS BrPfix, LocSec.Name AS BrName, AcExtra.BmrDt, AcExtra.BmrNo, AcExtra.DpAcmastId,
        PartyMast.LocId AS HomeLocId, PartyMast.IsExpired, PartyMast.MobileNo, PartyMast.PanNo, PartyMast.CasteId,
        PartyMast.ComAddMastID, PartyMast.RefNo AS PartyRefNo, PartyExtra.VoterIdNo, PartyExtra.RationCrdNo,
        PartyExtra.OrgMastId, PartyExtra.OrgBrMastId, PartyExtra.PFNo, Occupation.Name AS OccupationName
    FROM AcMast
        INNER JOIN AcMast Head ON AcMast.AcParentId = Head.AcMastID AND Head.AcSuperId = '#ACMASSHARECAPITAL'
        LEFT JOIN PartyMast ON AcMast.PartyMastId = PartyMast.PartyMastId
        LEFT JOIN PlaceMast ON PartyMast.VillageId = PlaceMast.PlaceMastID
        LEFT JOIN PartyExtra ON AcMast.PartyMastId = PartyExtra.PartyMastId AND PartyExtra.R = 0
        LEFT JOIN AllMast Occupation ON PartyMast.OccupationId = Occupation.AllMastId
        LEFT JOIN AcExtra ON AcMast.AcMastID = AcExtra.AcMastID AND AcExtra.R = 0
        LEFT JOIN LocSec ON AcMast.LocID = LocSec.LocSecId;

-- The accounts marked at each general-body meeting (live sheets and lines).
CREATE VIEW GBAtndMastView AS
    SELECT GBAtndMast.GBAtndMastID, GBAtndMast.GBDt, GBAtndDet.AcmastId
    FROM GBAtndMast INNER JOIN GBAtndDet ON GBAtndMast.GBAtndMastID = GBAtndDet.GBAtndMastId
    WHERE GBAtndMast.R = 0 AND GBAtndMast.T = 0 AND GBAtndDet.R = 0;

-- Share accounts, share vouchers and share reports ------------------------------------------------

-- The number series of a head's new sub-accounts at a branch and section ('' = all of them).
CREATE TABLE AcNomast (
    AcMastID citext,
    LocID citext DEFAULT '',
    SecID citext DEFAULT '',
    NoMastID citext,
    PRIMARY KEY (AcMastID, LocID, SecID)
);

-- The elements a share voucher line splits into.
CREATE TABLE Element (
    ElementID citext PRIMARY KEY,
    Name citext DEFAULT '',
    IsShare smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    R smallint DEFAULT 0
);
INSERT INTO Element (ElementID, Name, IsShare, SlNo) VALUES ('#PRINCIPLE', 'Share', 1, 1),
    ('#SHAREFEE', 'Share Fee', 1, 2), ('#ENTRNFEE', 'Entrance Fee', 1, 3), ('#DIVIDEND', 'Dividend', 1, 4);

-- The element lines of share vouchers: each tells what a Voucher line of a bill posts to a share
-- account (AcSubID) and for which element, with its transaction type (#SHRECEIPT, ...).
CREATE TABLE VoShareDet (
    VoShareDetID citext PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID citext,
    SecID citext,
    EDt timestamp,
    BillMastID citext,
    VoucherID citext,
    VoMastID citext,
    AcMastID citext,
    AcHeadID citext,
    AcSubID citext,
    ElementID citext,
    VoTrTypeID citext,
    Cr numeric(18,2) DEFAULT 0,
    Dr numeric(18,2) DEFAULT 0,
    TillDt timestamp,
    EffectDt timestamp,
    BmrDt timestamp,
    BmrNo citext DEFAULT ''
);

CREATE TABLE VoucherBillType (
    VoucherBillTypeID citext PRIMARY KEY,
    Name citext DEFAULT '',
    Pfix citext DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE Narration (
    NarrationID citext PRIMARY KEY,
    BillMastID citext,
    Narration citext DEFAULT '',
    R smallint DEFAULT 0
);

-- Masters that the share lists name: party status by PartyMast.T, relation, designation (of an
-- account's holders), salary demands.
CREATE TABLE PartyStatus (
    IntCode smallint PRIMARY KEY,
    PLCodeName citext DEFAULT ''
);

CREATE TABLE Relation (
    RelationID citext PRIMARY KEY,
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE Designation (
    DesignationID citext PRIMARY KEY,
    Name citext DEFAULT '',
    NameK citext DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE PaySalDmdMast (
    PaySalDmdMastID citext PRIMARY KEY,
    PayOrgMastID citext,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Every account (heads and sub-accounts) with what the reports show of it: a head's Account is its name.
CREATE VIEW Account AS
    SELECT AcMastID, COALESCE(NULLIF(Account, ''), Name) AS Account, AccountK, AcActId FROM AcMast;

-- A sub-account's regional-language texts: its own (AcmastK) and its party's address (PartyLang
-- is the language of the party's row, NULL when the party has none in that language).
CREATE VIEW AcSubK AS
    SELECT AcmastK.AcMastID, AcmastK.Lang, PartyMastK.Lang AS PartyLang, AcmastK.SaluteK, AcmastK.NameK,
        AcmastK.PNameK, PartyMastK.DoorNoK, PartyMastK.Add1K, PartyMastK.Add2K, PartyMastK.Add3K, PartyMastK.PostK
    FROM AcmastK INNER JOIN AcMast ON AcmastK.AcMastID = AcMast.AcMastID
        LEFT JOIN PartyMastK ON AcMast.PartyMastId = PartyMastK.PartyMastId AND PartyMastK.R = 0
            AND PartyMastK.Lang = AcmastK.Lang
    WHERE AcmastK.R = 0;

-- The joint holders / operators of an account, with their party's details.
CREATE VIEW AcMemView AS
    SELECT AcMem.AcMastID, AcMem.PartyMastId, AcMem.SlNo, PartyMast.salute, PartyMast.Name, PartyMast.Prelation,
        PartyMast.Pname, PartyMast.DoorNo, PartyMast.Add1, PartyMast.Add2, PartyMast.Add3, PartyMast.post,
        PartyMast.PinCode, Designation.Name AS DesignationName, PartyMast.PartyNo, PartyMast.MemberNo,
        PartyMast.MemShortAc, PartyMast.MemHdPfix
    FROM AcMem INNER JOIN PartyMast ON AcMem.PartyMastId = PartyMast.PartyMastId
        LEFT JOIN Designation ON AcMem.DesignationId = Designation.DesignationID
    WHERE AcMem.R = 0 AND AcMem.T = 0;

-- Every sub-account with its holder's name and address.
CREATE VIEW AcSubMastAll AS
    SELECT AcMast.AcMastID, AcMast.PartyMastId, AcMast.salute, AcMast.Name, AcMast.Prelation, AcMast.PName,
        AcMast.DoorNo, AcMast.Add1, AcMast.Add2, AcMast.Add3, AcMast.Post, AcMast.PinCode,
        Designation.Name AS DesignationName
    FROM AcMast LEFT JOIN PartyMast ON AcMast.PartyMastId = PartyMast.PartyMastId
        LEFT JOIN Designation ON PartyMast.DesignationId = Designation.DesignationID
    WHERE AcMast.Type = 3;

-- The current share voucher lines with their bill's date (VoDt): all, the principal's, the others.
CREATE VIEW VoShareDetAll AS
    SELECT VoShareDet.VoShareDetID, VoShareDet.BillMastID, VoShareDet.VoucherID, VoShareDet.AcMastID,
        VoShareDet.AcHeadID, VoShareDet.AcSubID, VoShareDet.ElementID, VoShareDet.VoTrTypeID, VoShareDet.Cr,
        VoShareDet.Dr, VoShareDet.TillDt, VoShareDet.EffectDt, VoShareDet.BmrDt, VoShareDet.BmrNo,
        VoShareDet.SlNo, VoShareDet.LocID, VoShareDet.SecID, BillMast.Dt AS VoDt
    FROM VoShareDet INNER JOIN BillMast ON VoShareDet.BillMastID = BillMast.BillMastID
    WHERE VoShareDet.R = 0 AND VoShareDet.T = 0 AND BillMast.R = 0 AND BillMast.T = 0;

CREATE VIEW VoShareDetPr AS
    SELECT * FROM VoShareDetAll WHERE ElementID = '#PRINCIPLE';

CREATE VIEW VoShareDetOtr AS
    SELECT * FROM VoShareDetAll WHERE ElementID <> '#PRINCIPLE';

-- The ledger summary of sub-accounts: Dr, Cr and balance (Cr - Dr) a day, the opening balance on
-- the book's begin date (else the opening date) in the head's ledger.
CREATE VIEW AcSubSum AS
    SELECT AcMastID, AcHeadID, AcSubID, Dt, SUM(Dr) AS Dr, SUM(Cr) AS Cr, SUM(Cr - Dr) AS bal
    FROM Voucher WHERE R = 0 AND T = 0 GROUP BY AcMastID, AcHeadID, AcSubID, Dt
    UNION ALL
    SELECT AcMast.AcParentId, AcMast.AcParentId, AcOp.AcMastID, COALESCE(AcOp.BookBeginDT, AcMast.AcOpenDt),
        AcOp.OpDr, AcOp.OpCr, AcOp.OpCr - AcOp.OpDr
    FROM AcOp INNER JOIN AcMast ON AcOp.AcMastID = AcMast.AcMastID WHERE AcOp.R = 0;

-- The banks' branches with their bank's name.
CREATE VIEW OrgBrMastAll AS
    SELECT OrgbrMast.OrgBrMastId, OrgbrMast.OrgMastId, OrgbrMast.BrName, OrgMast.OrgName
    FROM OrgbrMast LEFT JOIN OrgMast ON OrgbrMast.OrgMastId = OrgMast.OrgMastId
    WHERE OrgbrMast.R = 0;

-- The balance of a sub-account in a ledger before a date.
CREATE FUNCTION SubAcOpBal(acSubId citext, ledgerId citext, fromDt citext, yearStartDt citext, locId citext, secId citext)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT SubAcClBal(acSubId, ledgerId, CAST(CAST(fromDt AS date) - 1 AS citext), yearStartDt, locId, secId)
$$;

-- The date of the last share (principal) credit of a share account up to a date; NULL when none.
-- (Parameters that share a column's name are written qualified, as in SubAcClBal.)
CREATE FUNCTION getLastPrincipleCrVoucherDt(acSubId citext, statusDt citext, locId citext, secId citext)
RETURNS timestamp LANGUAGE sql STABLE AS $$
    SELECT MAX(VoDt) FROM VoShareDetPr WHERE AcSubID = getLastPrincipleCrVoucherDt.acSubId AND Cr > 0
        AND VoDt < CAST(statusDt AS date) + 1
        AND (getLastPrincipleCrVoucherDt.locId = '#ALL' OR LocID = getLastPrincipleCrVoucherDt.locId)
        AND (getLastPrincipleCrVoucherDt.secId = '#ALL' OR SecID = getLastPrincipleCrVoucherDt.secId)
$$;

-- The balance (Cr - Dr) of a linked ledger (e.g. the dividend payable) kept for a sub-account of a
-- head, up to a date.
CREATE FUNCTION LinkedSubAcClBal(linkedId citext, headId citext, acSubId citext, toDt citext, yearStartDt citext, locId citext, secId citext)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT SUM(Cr - Dr) FROM Voucher WHERE AcMastID = linkedId AND AcHeadID = headId
        AND AcSubID = LinkedSubAcClBal.acSubId AND Dt < CAST(toDt AS date) + 1 AND R = 0 AND T = 0
        AND (LinkedSubAcClBal.locId = '#ALL' OR LocID = LinkedSubAcClBal.locId)
        AND (LinkedSubAcClBal.secId = '#ALL' OR SecID = LinkedSubAcClBal.secId)
$$;

-- The member's employee number at the organisation that pays his salary; NULL when none.
CREATE FUNCTION getPayOrgEmpNo(partyMastId citext)
RETURNS citext LANGUAGE sql STABLE AS $$
    SELECT MAX(EmpNo) FROM PayOrgEmp WHERE PayOrgEmp.PartyMastId = getPayOrgEmpNo.partyMastId AND R = 0 AND T = 0
$$;
