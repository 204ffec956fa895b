-- The schema of CALTENIAData: each table's columns in the order its "Insert into X Values(...)"
-- in CALTENIA.DataLogic gives them, and the code lists the forms load. Text is citext, so that
-- comparisons and like ignore case as SQL Server Compact's do.
CREATE EXTENSION IF NOT EXISTS citext;
CREATE TABLE MasterCodes (CodeGroup citext, Code citext, Description citext);
CREATE TABLE Sequence (LastNumber int, TableName citext);
CREATE TABLE PersonalDetail (PatientID citext, Name citext, DOB timestamp, Gender citext,
    MartialStatus citext, SSNumber citext, DrivingLicenseNumber citext, Nationality citext,
    AlergicTo citext, BloodGroup citext, MotherName citext, AliasName citext,
    PrimaryLanguage citext, CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE Addresses (PatientID citext, AddressType citext, Street1 citext, Street2 citext,
    City citext, State citext, Zip citext, Country citext, Fax citext, Phone citext,
    CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE OtherIDs (PatientID citext, HospitalName citext, HospitalID citext,
    CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE VisitDetail (PatientID citext, VisitNumber int, VisitDate timestamp, VisitType citext,
    ConsultantName citext, FacilityName citext, VisitDetail citext,
    CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE VisitPrescription (VisitNumber int, DocumentID int, Note citext, PrescriptionDocument citext,
    CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE VisitDoctorVoice (VisitID int, VoiceID int, DoctorVoiceComment citext, Note citext,
    CreatedOn timestamp, UpdatedOn timestamp);
CREATE TABLE VisitAdditionalInfo (VisitID int, AdditionalInfoID int, AdditionalInformationDocument citext,
    Note citext, CreatedOn timestamp, UpdatedOn timestamp);

INSERT INTO MasterCodes VALUES
    ('GENDER', 'M', 'Male'), ('GENDER', 'F', 'Female'),
    ('MARTIAL', 'S', 'Single'), ('MARTIAL', 'M', 'Married'), ('MARTIAL', 'D', 'Divorced'), ('MARTIAL', 'W', 'Widowed'),
    ('NATION', 'US', 'American'), ('NATION', 'CA', 'Canadian'), ('NATION', 'GB', 'British'), ('NATION', 'IN', 'Indian'),
    ('ADDRTYPE', 'H', 'Home'), ('ADDRTYPE', 'O', 'Office'), ('ADDRTYPE', 'T', 'Temporary'),
    ('VISITTYP', 'R', 'Routine'), ('VISITTYP', 'F', 'Follow-up'), ('VISITTYP', 'E', 'Emergency'), ('VISITTYP', 'S', 'Specialist');
