namespace Dart.PowerTCP.Mail {
public class Mailbox {} public class ImapMessage {} public class MessageStream {} public class AttachmentList {} public class MimeAttachmentStream {} public class MessagePartStream {} public class Smtp {} public class ImapMessageSections {} public class ImapMessageCollection {} public enum Security { None, Implicit, Explicit }
}
