-- The Share module's database: the tables, views and functions that its jobs use, with the
-- columns that the code reads or writes, and the fixed rows that it looks up. Each DataSet table is
-- saved into the table of the same name (DataAccess.DataBase). R = 1 marks a removed row, T <> 0 a
-- row that is not current. Loaded by stubs/SqlServer/start-db.sh.

-- Places: villages, taluks and districts, each under its parent.
CREATE TABLE PlaceMast (
    PlaceMastID varchar(40) PRIMARY KEY,
    PlaceName varchar(60) DEFAULT '',
    PlaceNameK varchar(60) DEFAULT '',
    Type smallint DEFAULT 0,
    ParentID varchar(40),
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- What a save sends to the head office (DataBase.UpdateDataForHO).
CREATE TABLE HOData (
    HODataID varchar(40) PRIMARY KEY,
    TableName varchar(60),
    KeyID varchar(40),
    EntryType smallint,
    Data text,
    EDt timestamp,
    Sent smallint DEFAULT 0
);

-- Number series (DataAccess.NomastDB): from FromDt on, numbers are Pfix + serial padded with zeros
-- to Width + Sfix; NoEntryType 0 = made automatically, 1 = entered by hand.
CREATE TABLE NoMast (
    NoMastID varchar(40),
    FromDt timestamp DEFAULT '1900-01-01',
    NoEntryType smallint DEFAULT 0,
    Pfix varchar(20) DEFAULT '',
    Sfix varchar(20) DEFAULT '',
    Width integer DEFAULT 0,
    LastNo integer DEFAULT 0,
    NoGenCode varchar(10) DEFAULT '',
    PRIMARY KEY (NoMastID, FromDt)
);
INSERT INTO NoMast (NoMastID, Pfix) VALUES ('#NMT89', 'M');

-- Configuration switches (BusinessRules.ConfigMast): LocID '' holds the value for all branches.
CREATE TABLE ConfigMast (
    ConfigMastID varchar(40),
    LocID varchar(40) DEFAULT '',
    NumValue numeric(18,2) DEFAULT 0,
    StrValue varchar(100) DEFAULT '',
    PRIMARY KEY (ConfigMastID, LocID)
);
INSERT INTO ConfigMast (ConfigMastID) VALUES ('#CM395'), ('#CM414'), ('#CM664'), ('#CM675'), ('#CM700'), ('#CM808');

CREATE TABLE AcConfig (
    ConfigMastID varchar(40),
    AcMastID varchar(40),
    NumValue numeric(18,2) DEFAULT 0,
    PRIMARY KEY (ConfigMastID, AcMastID)
);

-- Vouchers: each line posts Cr or Dr to a ledger (AcMastId) for a sub-account (AcSubId) under a head.
CREATE TABLE BillMast (
    BillMastID varchar(40) PRIMARY KEY,
    BillNo varchar(30) DEFAULT '',
    Dt timestamp,
    TNo varchar(30) DEFAULT '',
    LocID varchar(40),
    SecID varchar(40),
    UN varchar(20) DEFAULT '',
    UC varchar(20) DEFAULT '',
    MID varchar(40),
    VcTypeSubId varchar(40),
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

CREATE TABLE Voucher (
    VoucherID varchar(40) PRIMARY KEY,
    BillMastID varchar(40),
    AcMastID varchar(40),
    AcHeadID varchar(40),
    AcSubID varchar(40),
    Dt timestamp,
    Cr numeric(18,2) DEFAULT 0,
    Dr numeric(18,2) DEFAULT 0,
    LocID varchar(40),
    SecID varchar(40),
    Remark varchar(100) DEFAULT '',
    CqLeafNo varchar(20) DEFAULT '',
    DescAcMastID varchar(40),
    DescAcSubID varchar(40),
    MandiMastID varchar(40),
    EDt timestamp,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Tables that the DataSets save.
CREATE TABLE AcMast (
    AcMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    Type smallint DEFAULT 0,
    AcParentId text,
    NomastId text,
    noEntryType smallint DEFAULT 0,
    AcOpenDt timestamp,
    AcActId text,
    AcSuperId text,
    BalSheet smallint DEFAULT 0,
    HasSubAc smallint DEFAULT 0,
    LinkSub smallint DEFAULT 0,
    Inveffect smallint DEFAULT 0,
    PartyMastId text,
    isFromCenter smallint DEFAULT 0,
    salute text DEFAULT '',
    Name text DEFAULT '',
    Prelation text DEFAULT '',
    PName text DEFAULT '',
    DoorNo text DEFAULT '',
    Add1 text DEFAULT '',
    Add2 text DEFAULT '',
    Add3 text DEFAULT '',
    Post text DEFAULT '',
    PinCode text DEFAULT '',
    Account text DEFAULT '',
    AccountK text DEFAULT '',
    Pfix text DEFAULT '',
    Pzero text DEFAULT '',
    VcNo integer DEFAULT 0,
    Sfix text DEFAULT '',
    IsClosed smallint DEFAULT 0,
    PrintOrder integer DEFAULT 0,
    QuickAdd integer DEFAULT 0,
    DrCr smallint DEFAULT 0,
    EccNo text DEFAULT ''
);

CREATE TABLE AcmastK (
    AcmastKID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    PartyMastId text,
    Lang text DEFAULT '',
    SaluteK text DEFAULT '',
    NameK text DEFAULT '',
    PNameK text DEFAULT ''
);

CREATE TABLE AcMem (
    AcMemID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    PartyMastId text,
    DesignationId text,
    ShareRate numeric(18,2) DEFAULT 0
);

CREATE TABLE AcExtra (
    AcExtraID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    DpAcParentId text,
    DpAcmastId text,
    BmrNo text DEFAULT '',
    BmrDt timestamp,
    AcSubBaseId text,
    IgnorePay smallint DEFAULT 0,
    PartyMemId text
);

CREATE TABLE AcOp (
    AcOpID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    OpAmt numeric(18,2) DEFAULT 0,
    OpCr numeric(18,2) DEFAULT 0,
    OpDr numeric(18,2) DEFAULT 0,
    OpProduct numeric(18,2) DEFAULT 0,
    BookBeginDT timestamp
);

CREATE TABLE AcNote (
    AcNoteID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    Note text DEFAULT ''
);

CREATE TABLE Nominee (
    NomineeID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    PartyMastId text,
    Name text DEFAULT '',
    NameK text DEFAULT '',
    RelationID text,
    Add1 text DEFAULT '',
    BirthDt timestamp,
    GuarName text DEFAULT '',
    GuarAdd1 text DEFAULT '',
    Minor smallint DEFAULT 0,
    Dt timestamp
);

CREATE TABLE PledgeSalary (
    PledgeSalaryID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    AcMastID text,
    PaySalDmdMastID text,
    Remark text DEFAULT ''
);

CREATE TABLE logmast (
    LogMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    SecID text,
    EDt timestamp,
    PhID text,
    MID text,
    UN text DEFAULT '',
    UC text DEFAULT '',
    AP text DEFAULT '',
    TNo text DEFAULT '',
    TableName text DEFAULT '',
    KeyID text DEFAULT '',
    EntryType smallint DEFAULT 0,
    logdesc text DEFAULT ''
);

CREATE TABLE shgDistrict (
    SHGDISTRICTID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    DISTRICTID varchar(40),
    DISTRICTCODE varchar(6) DEFAULT '',
    BID varchar(40),
    UID varchar(40),
    UN varchar(20) DEFAULT '',
    mid varchar(40) DEFAULT '',
    aid varchar(40),
    AP varchar(20) DEFAULT '',
    UC varchar(20) DEFAULT '',
    UCID varchar(40)
);

CREATE TABLE ShgTaluk (
    SHGTALUKID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    TALUKID varchar(40),
    SHGDISTRICTID varchar(40),
    TALUKCODE varchar(6) DEFAULT '',
    BID varchar(40),
    UID varchar(40),
    UN varchar(20) DEFAULT '',
    MID varchar(40) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    UC varchar(20) DEFAULT '',
    UCID varchar(40)
);

CREATE TABLE ShgCentre (
    ShgCentreID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    UID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    Name varchar(40) DEFAULT ''
);

CREATE TABLE shgCircle (
    ShgCircleID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    UID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    Code varchar(40) DEFAULT '',
    ShgTalukId varchar(40),
    AnimatorAcHeadId varchar(40),
    SuperWiserAcHeadId varchar(40),
    ShgCentreId varchar(40),
    AnimatorAcSubId varchar(40),
    SuperWiserAcSubId varchar(40)
);

CREATE TABLE ShgPromoter (
    ShgPromoterID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    UID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    name varchar(40) DEFAULT '',
    isown smallint DEFAULT 0,
    Type smallint DEFAULT 0,
    parentID varchar(40)
);

CREATE TABLE PartyMast (
    PartyMastId varchar(40) PRIMARY KEY,
    SlNo integer DEFAULT 0,
    CasteId varchar(40),
    CategoryId varchar(40),
    BirthDt timestamp,
    MobileNo varchar(50) DEFAULT '',
    Email varchar(50) DEFAULT '',
    ResPhoneCode varchar(15) DEFAULT '',
    ResPhoneNo varchar(50) DEFAULT '',
    OfficePhoneCode varchar(15) DEFAULT '',
    OfficePhoneNo varchar(50) DEFAULT '',
    PartyNo varchar(50) DEFAULT '',
    OrgTypeId varchar(40),
    NoMastId varchar(40),
    Pfix varchar(15) DEFAULT '',
    Vcno integer DEFAULT 0,
    Sfix varchar(15) DEFAULT '',
    Name varchar(50) DEFAULT '',
    Pname varchar(50) DEFAULT '',
    DoorNo varchar(50) DEFAULT '',
    Add1 varchar(50) DEFAULT '',
    Add2 varchar(50) DEFAULT '',
    Add3 varchar(50) DEFAULT '',
    post varchar(50) DEFAULT '',
    PinCode varchar(40) DEFAULT '',
    VillageId varchar(40),
    AreaId varchar(40),
    ComAddressId varchar(40),
    OccupationId varchar(40),
    DesignationId varchar(40),
    uid varchar(40),
    Ucid varchar(40),
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    Bid varchar(40),
    Tno varchar(30) DEFAULT '',
    UN varchar(20) DEFAULT '',
    Ap varchar(20) DEFAULT '',
    UC varchar(20) DEFAULT '',
    AId varchar(40),
    EDt timestamp,
    QuickAdd integer DEFAULT 0,
    MemberNo varchar(50) DEFAULT '',
    mid varchar(40),
    LocId varchar(40),
    SecId varchar(40),
    Prelation varchar(10) DEFAULT '',
    salute varchar(10) DEFAULT '',
    NoEntryType smallint DEFAULT 0,
    sex varchar(10) DEFAULT '',
    Grade varchar(10) DEFAULT '',
    KindId varchar(40),
    PhId varchar(40),
    Dt timestamp,
    isFromCenter integer DEFAULT 0,
    NoLocid varchar(40),
    IspmtAsPrst integer DEFAULT 0,
    FaxNo varchar(30) DEFAULT '',
    PanNo varchar(30) DEFAULT '',
    GroupSupId varchar(40),
    IsExpired smallint DEFAULT 0,
    IntroPartyId varchar(40),
    IntroName varchar(50) DEFAULT '',
    MemId varchar(40),
    OrgSaluteId varchar(40),
    MemHdPfix varchar(15) DEFAULT '',
    MemNoPfix varchar(15) DEFAULT '',
    MemNoVcno integer DEFAULT 0,
    MemNoSfix varchar(15) DEFAULT '',
    Pzero varchar(10) DEFAULT '',
    MemNoPzero varchar(10) DEFAULT '',
    MemHdId varchar(40),
    PinMastId varchar(40),
    GroupSexId varchar(40),
    Type smallint DEFAULT 0,
    ParentId varchar(40),
    AskMem smallint DEFAULT 0,
    MobileCode varchar(10) DEFAULT '',
    ComAddMastID varchar(40),
    ExtCode varchar(40) DEFAULT '',
    ExtPhoto integer DEFAULT 0,
    MemShortAc varchar(40) DEFAULT '',
    PriPartyMastId varchar(40),
    RefNo varchar(40) DEFAULT '',
    CDt timestamp DEFAULT localtimestamp
);

CREATE TABLE PartyMastK (
    PartyMastKID text PRIMARY KEY,
    PartyMastId text,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID text,
    SlNo integer DEFAULT 0,
    LocId text,
    EDT timestamp,
    PhId text,
    NameK text DEFAULT '',
    PnameK text DEFAULT '',
    DoorNoK text DEFAULT '',
    Add1K text DEFAULT '',
    Add2K text DEFAULT '',
    Add3K text DEFAULT '',
    PostK text DEFAULT '',
    Lang text DEFAULT '',
    Tno text DEFAULT '',
    SaluteK text DEFAULT ''
);

CREATE TABLE PartyExtra (
    PartyExtraID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    PartyMastId varchar(40),
    IsRcvForm15 smallint DEFAULT 0,
    RationCrdNo varchar(30) DEFAULT '',
    VoterIdNo varchar(30) DEFAULT '',
    TotFMembers smallint DEFAULT 0,
    TotDepdents smallint DEFAULT 0,
    TDSPartyClassID varchar(40),
    TaxSectionID varchar(40),
    ShgPromoterID varchar(40),
    IdNtMark1 varchar(200) DEFAULT '',
    IdNtMark2 varchar(200) DEFAULT '',
    ShgDistrictId varchar(40),
    ShgTalukId varchar(40),
    ShgCircleID varchar(40),
    IsMemGrp smallint DEFAULT 0,
    OrgMastId varchar(40),
    OrgBrMastId varchar(40),
    OrgAcNo varchar(40) DEFAULT '',
    Minor smallint DEFAULT 0,
    GnPartyMastId varchar(40),
    AddProofType smallint DEFAULT 0,
    PassportNo varchar(30) DEFAULT '',
    DLNo varchar(30) DEFAULT '',
    EduId varchar(40),
    BloodGroup varchar(10) DEFAULT '',
    IsSms smallint DEFAULT 0,
    IsEmail smallint DEFAULT 0,
    AgeOnOpDt smallint DEFAULT 0,
    DOBProofType smallint DEFAULT 0,
    AadharIdNo varchar(30) DEFAULT '',
    IsPausePost smallint DEFAULT 0,
    IsBorrower smallint DEFAULT 0,
    BorrowDt timestamp,
    PFNo varchar(20) DEFAULT '',
    OID varchar(40),
    RationCrdType smallint DEFAULT 0,
    IsHandiCap smallint DEFAULT 0,
    RupayCardNo varchar(30) DEFAULT '',
    IsIVR smallint DEFAULT 0,
    GstNo varchar(20) DEFAULT ''
);

CREATE TABLE PartyMem (
    PartyMemId text PRIMARY KEY,
    PartyMastId text,
    DesignationId text,
    ShareRate numeric(18,2) DEFAULT 0,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    BID text,
    LocId text,
    EDT timestamp,
    PhId text,
    PartyChildId text,
    Tno text DEFAULT '',
    CODE text DEFAULT '',
    JOINDT timestamp,
    CASTEID text,
    salute text DEFAULT '',
    name text DEFAULT '',
    Pname text DEFAULT '',
    prelation text DEFAULT '',
    doorno text DEFAULT '',
    add1 text DEFAULT '',
    Add2 text DEFAULT '',
    Add3 text DEFAULT '',
    Post text DEFAULT '',
    pinCode text DEFAULT '',
    sex text DEFAULT '',
    PinMastId text,
    AGE numeric(18,2) DEFAULT 0,
    PHONECODE text DEFAULT '',
    PHONENO text DEFAULT '',
    DOB timestamp
);

CREATE TABLE PartyLand (
    PartyLandID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    PartyMastId varchar(40),
    SarveNo varchar(40) DEFAULT '',
    Theerve varchar(40) DEFAULT '',
    Remark varchar(250) DEFAULT '',
    Extent varchar(40) DEFAULT '',
    LandTypeId varchar(40),
    VillageId varchar(40),
    LndOwner varchar(40) DEFAULT '',
    Amount numeric(18,2) DEFAULT 0,
    East numeric(18,2) DEFAULT 0,
    West numeric(18,2) DEFAULT 0,
    North numeric(18,2) DEFAULT 0,
    South numeric(18,2) DEFAULT 0,
    HouseNO varchar(40) DEFAULT '',
    LandAmount numeric(18,2) DEFAULT 0,
    BldgAmount numeric(18,2) DEFAULT 0
);

CREATE TABLE Address (
    AddressId text PRIMARY KEY,
    SlNo integer DEFAULT 0,
    AddcategoryId text,
    PartyMastId text,
    Name text DEFAULT '',
    Pname text DEFAULT '',
    DoorNo text DEFAULT '',
    Add1 text DEFAULT '',
    Add2 text DEFAULT '',
    Add3 text DEFAULT '',
    post text DEFAULT '',
    PinCode text DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID text,
    LocId text,
    EDT timestamp,
    Prelation text DEFAULT '',
    salute text DEFAULT '',
    PhId text,
    ComPhonecode text DEFAULT '',
    ComPhoneNo text DEFAULT '',
    MobileNo text DEFAULT '',
    OrgSaluteId text,
    Tno text DEFAULT '',
    PinMastId text,
    MobileCode text DEFAULT '',
    ComAddMastID text,
    VillageId text
);

CREATE TABLE AddressK (
    AddressKID text PRIMARY KEY,
    AddressID text,
    PartyMastId text,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    BID text,
    SlNo integer DEFAULT 0,
    LocId text,
    EDT timestamp,
    PhId text,
    NameK text DEFAULT '',
    PnameK text DEFAULT '',
    DoorNoK text DEFAULT '',
    Add1K text DEFAULT '',
    Add2K text DEFAULT '',
    Add3K text DEFAULT '',
    PostK text DEFAULT '',
    Lang text DEFAULT '',
    Tno text DEFAULT '',
    SaluteK text DEFAULT ''
);

CREATE TABLE PartyNote (
    PartyNoteID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    TNo text DEFAULT '',
    Remark text DEFAULT '',
    PartyMastId text
);

CREATE TABLE PartyHouse (
    PartyHouseID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    TNo text DEFAULT '',
    PartyMastId text,
    HouseNo text DEFAULT '',
    Add1 text DEFAULT '',
    Area numeric(18,2) DEFAULT 0,
    Amount numeric(18,2) DEFAULT 0,
    Remark text DEFAULT ''
);

CREATE TABLE PartyMachine (
    PartyMachineID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    TNo text DEFAULT '',
    PartyMastId text,
    MachItemId text,
    MachNo text DEFAULT '',
    Amount numeric(18,2) DEFAULT 0,
    Remark text DEFAULT ''
);

CREATE TABLE PhotoMast (
    PhotoMastID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    MID text,
    OID text,
    UN text DEFAULT '',
    UCID text,
    UC text DEFAULT '',
    AID text,
    AP text DEFAULT '',
    SecID text,
    TNo text DEFAULT '',
    PartyMastId text,
    ImageData bytea,
    ImageCode text DEFAULT '',
    PartyNo text DEFAULT '',
    Name text DEFAULT ''
);

CREATE TABLE ComAddMast (
    ComAddMastID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    MID text,
    OID text,
    UN text DEFAULT '',
    UCID text,
    UC text DEFAULT '',
    AID text,
    AP text DEFAULT '',
    SecID text,
    TNo text DEFAULT '',
    RefName text DEFAULT '',
    DoorNo text DEFAULT '',
    Add1 text DEFAULT '',
    Add2 text DEFAULT '',
    Add3 text DEFAULT '',
    Post text DEFAULT '',
    PinCode text DEFAULT '',
    PinMastId text,
    AddClassCode text DEFAULT '',
    HComAddMastID text,
    Dt timestamp
);

CREATE TABLE ComAddMastK (
    ComAddMastKID text PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID text,
    EDt timestamp,
    PhID text,
    TNo text DEFAULT '',
    ComAddMastID text,
    RefNameK text DEFAULT '',
    Add1K text DEFAULT '',
    Add2K text DEFAULT '',
    Add3K text DEFAULT '',
    PostK text DEFAULT '',
    Lang text DEFAULT ''
);

CREATE TABLE FingerMast (
    FingerMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    PartyMastId varchar(40),
    BioCode bytea,
    FingerCode varchar(5) DEFAULT '',
    BioImage bytea,
    PartyNo varchar(50) DEFAULT '',
    Name varchar(50) DEFAULT ''
);

CREATE TABLE MeetingMast (
    MeetingMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    Dt timestamp,
    Pfix varchar(15) DEFAULT '',
    Vcno integer DEFAULT 0,
    Sfix varchar(15) DEFAULT '',
    MeetingNo varchar(40) DEFAULT '',
    AcParentId varchar(40),
    AcMastId varchar(40),
    NoMastId varchar(40),
    NoEntryType smallint DEFAULT 0
);

CREATE TABLE MeetingDet (
    MeetingDetID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    MeetingMastId varchar(40),
    AcmastId varchar(40)
);

CREATE TABLE MeetingRes (
    MeetingResID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    MeetingMastId varchar(40),
    Resolno varchar(40) DEFAULT '',
    Resols varchar(1000) DEFAULT '',
    MSubject varchar(500) DEFAULT ''
);

CREATE TABLE GBAtndMast (
    GBAtndMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    Dt timestamp,
    GBDt timestamp
);

CREATE TABLE GBAtndDet (
    GBAtndDetID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    GBAtndMastId varchar(40),
    AcmastId varchar(40),
    IsPresent smallint DEFAULT 0,
    AtndSource smallint DEFAULT 0
);

CREATE TABLE ncscrop (
    NCSCROPID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    Name varchar(40) DEFAULT '',
    ncsunitid varchar(40),
    porder integer DEFAULT 0,
    namek varchar(50) DEFAULT ''
);

CREATE TABLE NcsMast (
    NcsMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    FromDt timestamp,
    ToDt timestamp,
    RefNo varchar(20) DEFAULT '',
    Acres numeric(18,2) DEFAULT 0,
    AcMastId varchar(40),
    AcHeadId varchar(40),
    AcSubId varchar(40),
    Remark varchar(150) DEFAULT '',
    TotAmount numeric(18,2) DEFAULT 0,
    SNo varchar(20) DEFAULT ''
);

CREATE TABLE NcsDet (
    NCSDETID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    NcsMastId varchar(40),
    NcsCropID varchar(40),
    Rate numeric(18,2) DEFAULT 0,
    Qty numeric(18,2) DEFAULT 0,
    Amount numeric(18,2) DEFAULT 0,
    NcsUnitID varchar(40)
);

CREATE TABLE NcsRateMast (
    NCSRATEMASTID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    RefNo varchar(20) DEFAULT '',
    Date timestamp
);

CREATE TABLE NcsRateDet (
    NCSRATEDETID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    NcsRateMastID varchar(40),
    ncsCropId varchar(40),
    Rate numeric(18,2),
    ncsUnitID varchar(40)
);

CREATE TABLE YashMast (
    YashMastID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    MID varchar(40),
    OID varchar(40),
    UN varchar(20) DEFAULT '',
    UCID varchar(40),
    UC varchar(20) DEFAULT '',
    AID varchar(40),
    AP varchar(20) DEFAULT '',
    SecID varchar(40),
    TNo varchar(30) DEFAULT '',
    AcMastID varchar(40),
    FactAcMastID varchar(40),
    FromDt timestamp,
    ToDt timestamp,
    IsNew smallint DEFAULT 0,
    ParentID varchar(40),
    Dt timestamp,
    TotalAmount numeric(18,2) DEFAULT 0
);

CREATE TABLE YashMem (
    YashMemID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    YashMastID varchar(40),
    AcMastID varchar(40),
    Name varchar(40) DEFAULT '',
    salute varchar(20) DEFAULT '',
    PName varchar(40) DEFAULT '',
    Prelation varchar(10) DEFAULT '',
    DoorNo varchar(40) DEFAULT '',
    Add1 varchar(40) DEFAULT '',
    Add2 varchar(40) DEFAULT '',
    Add3 varchar(40) DEFAULT '',
    post varchar(40) DEFAULT '',
    Pincode varchar(40) DEFAULT '',
    sex varchar(10) DEFAULT '',
    age numeric(18,2) DEFAULT 0,
    FactAcMAstId varchar(40),
    BaseID varchar(40),
    isNew integer DEFAULT 0,
    ParentId varchar(40),
    PartyChildID varchar(40),
    RelationID varchar(40),
    Amount numeric(18,2) DEFAULT 0,
    PinMastID varchar(40),
    PartyMastID varchar(40),
    PartyMemID varchar(40),
    AadharIdNo varchar(30)
);

-- The closing balance (Cr - Dr) of a sub-account in a ledger up to a date: its opening balance (in
-- its head's ledger) and its live voucher lines, of one branch and section or of '#ALL'. Its parameters
-- are written qualified where a table has a column of the same name (in PostgreSQL the column would win).
CREATE FUNCTION SubAcClBal(acSubId varchar, ledgerId varchar, toDt varchar, yearStartDt varchar, locId varchar, secId varchar)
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
    EmpDesigID varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT ''
);

CREATE TABLE HrAcExtra (
    HrAcExtraID varchar(40) PRIMARY KEY,
    AcMastID varchar(40),
    EmpDesigID varchar(40)
);

-- The units that NCS crops are measured in.
CREATE TABLE NcsUnit (
    NcsUnitID varchar(40) PRIMARY KEY,
    Name varchar(40) DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- ===== Parties (PartyMast, PartyHead, PartyMem, PhotoMast, ComAddMast, FingerMast, AcMem) =====

-- The log of photo, signature and fingerprint changes, with the DataSet before the change (xmlds).
CREATE TABLE PhotoLog (
    PhotoLogID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    LocID varchar(40),
    EDt timestamp,
    PhID varchar(40),
    TNo varchar(30) DEFAULT '',
    FactId varchar(40),
    Mid varchar(40),
    Oid varchar(40),
    UcId varchar(40),
    Aid varchar(40),
    Ap varchar(20) DEFAULT '',
    UN varchar(20) DEFAULT '',
    UC varchar(20) DEFAULT '',
    FactTblName varchar(40) DEFAULT '',
    xmlds text
);

-- The date of the last exchange with the head office, by kind (BusinessRules.VPN_Helper).
CREATE TABLE HOLastDate (
    HOLastDateID varchar(40) PRIMARY KEY,
    LastDt timestamp
);

-- Branches and sections: the prefix of their numbers; IsHO = 1 marks the head office.
CREATE TABLE LocSec (
    LocSecId varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    brpfix varchar(15) DEFAULT '',
    IsHO smallint DEFAULT 0,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Post offices; pick-list codes (PLType e.g. #SALUTE); general masters (occupation, designation,
-- salutes of organisations, land types, machine items); the host's menu items.
CREATE TABLE PinMast (
    PinMastID varchar(40) PRIMARY KEY,
    PinCode varchar(10) DEFAULT '',
    Post varchar(50) DEFAULT '',
    PostK varchar(50) DEFAULT '',
    DistrictID varchar(40),
    R smallint DEFAULT 0
);
CREATE TABLE PLCodeMast (
    PLCodeMastID varchar(40) PRIMARY KEY,
    PLType varchar(40),
    Code varchar(20) DEFAULT '',
    Name varchar(50) DEFAULT '',
    NameK varchar(50) DEFAULT '',
    R smallint DEFAULT 0
);
CREATE TABLE AllMast (
    AllMastId varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    NameK varchar(50) DEFAULT '',
    R smallint DEFAULT 0
);
CREATE TABLE MenuMast (
    MenuMastID varchar(40) PRIMARY KEY,
    FormID varchar(100) DEFAULT '',
    R smallint DEFAULT 0
);
INSERT INTO MenuMast (MenuMastID, FormID) VALUES ('#MPHOTO', 'ShareUI.PhotoMastDetail');

-- Banks and their branches, for a party's bank account.
CREATE TABLE OrgMast (
    OrgMastId varchar(40) PRIMARY KEY,
    OrgName varchar(50) DEFAULT '',
    OrgCode varchar(20) DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);
CREATE TABLE OrgbrMast (
    OrgBrMastId varchar(40) PRIMARY KEY,
    OrgMastId varchar(40),
    BrName varchar(50) DEFAULT '',
    BrCode varchar(20) DEFAULT '',
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);

-- Tax forms of a party (FormType 1 = 15G, 2 = 15H, 3 = 80G) and TDS lines of bills.
CREATE TABLE TDSDocM (
    TDSDocMID varchar(40) PRIMARY KEY,
    PartyMastId varchar(40),
    FormType smallint DEFAULT 0,
    FYSdt timestamp,
    FYEdt timestamp,
    EDt timestamp,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0
);
CREATE TABLE votdsdet (
    VoTDSDetID varchar(40) PRIMARY KEY,
    BillMastID varchar(40),
    PartyMastId varchar(40),
    EDt timestamp
);

-- Other records that point at a party: a merge of parties moves them to the party kept.
CREATE TABLE PayOrgMast (PayOrgMastID varchar(40) PRIMARY KEY, PartyMastId varchar(40), salute varchar(10) DEFAULT '', Name varchar(50) DEFAULT '', EDt timestamp);
CREATE TABLE PayOrgMastK (PayOrgMastKID varchar(40) PRIMARY KEY, PartyMastId varchar(40), SaluteK varchar(20) DEFAULT '', NameK varchar(50) DEFAULT '', EDt timestamp);
CREATE TABLE AppUser (AppUserID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE NcpDet (NcpDetID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE SalAllowAc (SalAllowAcID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE SalDeductAc (SalDeductAcID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE InsuMem (InsuMemID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE Surity (SurityID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE LnVerifyMast (LnVerifyMastID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE PayOrgEmp (PayOrgEmpID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp,
    PayOrgMastID varchar(40), EmpNo varchar(30) DEFAULT '', R smallint DEFAULT 0, T smallint DEFAULT 0);
CREATE TABLE VoAssetExtra (VoAssetExtraID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);
CREATE TABLE VoSalDet (VoSalDetID varchar(40) PRIMARY KEY, PartyMastId varchar(40), EDt timestamp);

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
    CasteID varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    NameK varchar(50) DEFAULT '',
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
    AcMastID varchar(40),
    LocID varchar(40) DEFAULT '',
    SecID varchar(40) DEFAULT '',
    NoMastID varchar(40),
    PRIMARY KEY (AcMastID, LocID, SecID)
);

-- The elements a share voucher line splits into.
CREATE TABLE Element (
    ElementID varchar(40) PRIMARY KEY,
    Name varchar(40) DEFAULT '',
    IsShare smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    R smallint DEFAULT 0
);
INSERT INTO Element (ElementID, Name, IsShare, SlNo) VALUES ('#PRINCIPLE', 'Share', 1, 1),
    ('#SHAREFEE', 'Share Fee', 1, 2), ('#ENTRNFEE', 'Entrance Fee', 1, 3), ('#DIVIDEND', 'Dividend', 1, 4);

-- The element lines of share vouchers: each tells what a Voucher line of a bill posts to a share
-- account (AcSubID) and for which element, with its transaction type (#SHRECEIPT, ...).
CREATE TABLE VoShareDet (
    VoShareDetID varchar(40) PRIMARY KEY,
    R smallint DEFAULT 0,
    T smallint DEFAULT 0,
    SlNo integer DEFAULT 0,
    LocID varchar(40),
    SecID varchar(40),
    EDt timestamp,
    BillMastID varchar(40),
    VoucherID varchar(40),
    VoMastID varchar(40),
    AcMastID varchar(40),
    AcHeadID varchar(40),
    AcSubID varchar(40),
    ElementID varchar(40),
    VoTrTypeID varchar(40),
    Cr numeric(18,2) DEFAULT 0,
    Dr numeric(18,2) DEFAULT 0,
    TillDt timestamp,
    EffectDt timestamp,
    BmrDt timestamp,
    BmrNo varchar(40) DEFAULT ''
);

CREATE TABLE VoucherBillType (
    VoucherBillTypeID varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    Pfix varchar(15) DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE Narration (
    NarrationID varchar(40) PRIMARY KEY,
    BillMastID varchar(40),
    Narration varchar(250) DEFAULT '',
    R smallint DEFAULT 0
);

-- Masters that the share lists name: party status by PartyMast.T, relation, designation (of an
-- account's holders), salary demands.
CREATE TABLE PartyStatus (
    IntCode smallint PRIMARY KEY,
    PLCodeName varchar(50) DEFAULT ''
);

CREATE TABLE Relation (
    RelationID varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    NameK varchar(50) DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE Designation (
    DesignationID varchar(40) PRIMARY KEY,
    Name varchar(50) DEFAULT '',
    NameK varchar(50) DEFAULT '',
    R smallint DEFAULT 0
);

CREATE TABLE PaySalDmdMast (
    PaySalDmdMastID varchar(40) PRIMARY KEY,
    PayOrgMastID varchar(40),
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
CREATE FUNCTION SubAcOpBal(acSubId varchar, ledgerId varchar, fromDt varchar, yearStartDt varchar, locId varchar, secId varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT SubAcClBal(acSubId, ledgerId, CAST(CAST(fromDt AS date) - 1 AS varchar), yearStartDt, locId, secId)
$$;

-- The date of the last share (principal) credit of a share account up to a date; NULL when none.
-- (Parameters that share a column's name are written qualified, as in SubAcClBal.)
CREATE FUNCTION getLastPrincipleCrVoucherDt(acSubId varchar, statusDt varchar, locId varchar, secId varchar)
RETURNS timestamp LANGUAGE sql STABLE AS $$
    SELECT MAX(VoDt) FROM VoShareDetPr WHERE AcSubID = getLastPrincipleCrVoucherDt.acSubId AND Cr > 0
        AND VoDt < CAST(statusDt AS date) + 1
        AND (getLastPrincipleCrVoucherDt.locId = '#ALL' OR LocID = getLastPrincipleCrVoucherDt.locId)
        AND (getLastPrincipleCrVoucherDt.secId = '#ALL' OR SecID = getLastPrincipleCrVoucherDt.secId)
$$;

-- The balance (Cr - Dr) of a linked ledger (e.g. the dividend payable) kept for a sub-account of a
-- head, up to a date.
CREATE FUNCTION LinkedSubAcClBal(linkedId varchar, headId varchar, acSubId varchar, toDt varchar, yearStartDt varchar, locId varchar, secId varchar)
RETURNS numeric LANGUAGE sql STABLE AS $$
    SELECT SUM(Cr - Dr) FROM Voucher WHERE AcMastID = linkedId AND AcHeadID = headId
        AND AcSubID = LinkedSubAcClBal.acSubId AND Dt < CAST(toDt AS date) + 1 AND R = 0 AND T = 0
        AND (LinkedSubAcClBal.locId = '#ALL' OR LocID = LinkedSubAcClBal.locId)
        AND (LinkedSubAcClBal.secId = '#ALL' OR SecID = LinkedSubAcClBal.secId)
$$;

-- The member's employee number at the organisation that pays his salary; NULL when none.
CREATE FUNCTION getPayOrgEmpNo(partyMastId varchar)
RETURNS varchar LANGUAGE sql STABLE AS $$
    SELECT MAX(EmpNo) FROM PayOrgEmp WHERE PayOrgEmp.PartyMastId = getPayOrgEmpNo.partyMastId AND R = 0 AND T = 0
$$;
