// The main program's message texts are one class, CommonUtils.UserMessages (in IveonikLicensing);
// the window's files use it by its plain name.
global using UserMessages = CommonUtils.UserMessages;
