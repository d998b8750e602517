// Stand-in for NSDL's e-TDS File Validation Utility (FVU), the Java program eTdsWizard runs on a regular
// TDS statement (CreateeTDSFile.ValidateWithJAR). run.sh builds it as TDS_STANDALONE_FVU_<version>.jar; the
// version in the JAR's name is the one it writes into the .fvu.
//   java -jar TDS_STANDALONE_FVU_5.7.jar <statement file> <output folder> [<CSI file>]
// It checks the statement (the layout of FY 2013-14 on) and writes into the output folder, for <base>.txt:
// accepted, <base>.fvu, 27A_<TAN>_<form>_<quarter>_<FY>.pdf and <base>.html; rejected, <base>err.html.
// Exit code 0 when it validated (accepted or rejected), 1 when it could not (the reason on stderr).
// CSI file (challan status from NSDL's OLTAS): one deposited challan a line,
//   BSR code^date of deposit ddMMyyyy^challan serial no^amount    e.g. 0510308^07112014^00123^6000.00
import java.io.IOException;
import java.math.BigDecimal;
import java.nio.file.*;
import java.text.SimpleDateFormat;
import java.util.*;
import static java.nio.charset.StandardCharsets.ISO_8859_1;

public class FVU {
    static final Map<String, Integer> FIELDS = Map.of("FH", 18, "BH", 69, "CD", 41, "DD", 39, "SD", 40, "S16", 8, "C6A", 8);
    static final Map<String, String> NEXT = Map.of("", "FH", "FH", "BH", "BH", "CD", "CD", "CD DD SD", "DD", "CD DD SD",
        "SD", "SD S16 C6A", "S16", "SD S16 C6A", "C6A", "SD C6A");
    // The deductee fields a challan sums (DD[13] [14] [15] [16] [18]) and the challan fields holding the sums.
    static final int[] DD_SUMMED = {13, 14, 15, 16, 18}, CD_SUMS = {29, 30, 31, 32, 28};
    final List<String[]> errors = new ArrayList<>();
    final Set<String> csi = new HashSet<>();
    boolean csiGiven;
    String prev = "";
    String[] fh, bh, cd, sd;
    int line, bhLine, cdLine, batches, challans, deductees, inChallan, salaries;
    BigDecimal deposited = BigDecimal.ZERO, deducted = BigDecimal.ZERO;
    BigDecimal[] declared = new BigDecimal[5], sums = new BigDecimal[5];

    public static void main(String[] args) {
        if (args.length < 2) {
            System.err.println("Usage: java -jar TDS_STANDALONE_FVU_<version>.jar <statement file> <output folder> [<CSI file>]");
            System.exit(1);
        }
        try {
            new FVU().validate(Paths.get(args[0]), Paths.get(args[1]), args.length > 2 ? Paths.get(args[2]) : null);
        } catch (IOException | RuntimeException e) {
            System.err.println("File validation could not be done: " + e);
            System.exit(1);
        }
    }

    void validate(Path txt, Path out, Path csiFile) throws IOException {
        String base = txt.getFileName().toString().replaceFirst("\\.[^.]*$", "");
        for (String s : new String[] {".fvu", ".html", "err.html"}) Files.deleteIfExists(out.resolve(base + s));
        if (csiGiven = csiFile != null) {
            int n = 0;
            for (String l : Files.readAllLines(csiFile, ISO_8859_1)) {
                String[] f = l.split("\\^", -1);
                n++;
                if (f.length == 4 && num(f[3]) != null) csi.add(challan(f[0], f[1], f[2], f[3]));
                else if (!l.isBlank()) error(n, "CSI", "CSI file line " + n + " is not BSR code^date^challan serial^amount");
            }
        }
        String text = new String(Files.readAllBytes(txt), ISO_8859_1);
        text.lines().forEach(this::record);
        endChallan();
        if (fh == null || bh == null) error(line, "", "The file has no file header or no batch header");
        else {
            expect(1, fh, 8, batches, "Count of batches");
            expect(bhLine, bh, 3, challans, "Count of challan records");
            expect(bhLine, bh, 47, salaries, "Count of salary detail records");
            same(bhLine, bh, 45, deposited, "the challan records give");
        }
        if (!errors.isEmpty()) {
            page(out.resolve(base + "err.html"), "File validation failed: " + txt.getFileName(), new String[] {"Line", "Record", "Error"}, errors);
            return;
        }
        String jar = Paths.get(System.getProperty("java.class.path")).getFileName().toString();
        String version = jar.replaceAll("^.*_|\\.jar$", "");
        String first = text.lines().findFirst().get();
        fh[11] = "FVU " + version;
        Files.write(out.resolve(base + ".fvu"), (String.join("^", fh) + text.substring(first.length())).getBytes(ISO_8859_1));
        String form27A = "27A_" + bh[12] + "_" + bh[4] + "_" + bh[17] + "_" + bh[16] + ".pdf";
        List<String[]> facts = new ArrayList<>(List.of(new String[][] {{"Name of deductor", bh[18]}, {"TAN", bh[12]},
            {"PAN", bh[14]}, {"Form No.", bh[4]}, {"Financial year", bh[16]}, {"Assessment year", bh[15]}, {"Quarter", bh[17]},
            {"Challan records", "" + challans}, {"Deductee records", "" + deductees}, {"Salary detail records", "" + salaries},
            {"Total tax deducted", deducted.toPlainString()}, {"Total tax deposited", deposited.toPlainString()},
            {"Validated", "FVU " + version + " on " + new SimpleDateFormat("dd/MM/yyyy").format(new Date())}}));
        Files.write(out.resolve(form27A), pdf("Form No. 27A: control chart of the TDS statement", facts));
        facts.add(new String[] {"Statement for upload", base + ".fvu"});
        facts.add(new String[] {"Form 27A", form27A});
        page(out.resolve(base + ".html"), "File validation successful: " + txt.getFileName(), new String[] {"Particulars", "Value"}, facts);
    }

    void record(String l) {
        String[] f = l.split("\\^", -1);
        String rec = f.length > 1 ? f[1] : "";
        line++;
        if (!FIELDS.containsKey(rec)) {
            error(line, rec, "Invalid record type '" + rec + "'");
            return;
        }
        if (!Arrays.asList(NEXT.get(prev).split(" ")).contains(rec))
            error(line, rec, rec + " record cannot follow " + (prev.isEmpty() ? "the start of the file" : "a " + prev + " record"));
        prev = rec;
        if (!f[0].equals("" + line)) error(line, rec, "Line number is '" + f[0] + "', expected " + line);
        if (f.length != FIELDS.get(rec)) {
            error(line, rec, rec + " record has " + f.length + " fields, expected " + FIELDS.get(rec));
            return;
        }
        switch (rec) {
            case "FH": fh = f; break;
            case "BH": bh = f; bhLine = line; batches++; break;
            case "CD":
                endChallan();
                cd = f;
                cdLine = line;
                inChallan = 0;
                expect(line, f, 3, ++challans, "Challan serial number");
                BigDecimal total = BigDecimal.ZERO;
                for (int i : new int[] {21, 22, 23, 24, 25, 38}) total = total.add(amount(f, i));
                same(line, f, 26, total, "TDS + surcharge + cess + interest + others + fee give");
                deposited = deposited.add(amount(f, 26));
                for (int i = 0; i < 5; i++) {
                    declared[i] = amount(f, CD_SUMS[i]);
                    sums[i] = BigDecimal.ZERO;
                }
                if (!"Y".equals(f[36]) && !"Y".equals(f[5])) {
                    if (!csiGiven) error(line, rec, "Challan " + f[11] + " needs a CSI file");
                    else if (num(f[26]) != null && !csi.contains(challan(f[15], f[17], f[11], f[26])))
                        error(line, rec, "Challan " + f[11] + " of " + f[17] + " at BSR " + f[15] + " for " + f[26] + " is not in the CSI file");
                }
                break;
            case "DD":
                if (cd == null) return;
                expect(line, f, 3, cd[3], "Challan serial number");
                expect(line, f, 4, ++inChallan, "Deductee serial number");
                same(line, f, 16, amount(f, 13).add(amount(f, 14)).add(amount(f, 15)), "TDS + surcharge + cess give");
                for (int i = 0; i < 5; i++) sums[i] = sums[i].add(amount(f, DD_SUMMED[i]));
                deductees++;
                break;
            case "SD":
                endChallan();
                sd = f;
                expect(line, f, 3, ++salaries, "Salary detail serial number");
                if (bh != null && !("24Q".equals(bh[4]) && "Q4".equals(bh[17]))) error(line, rec, "Salary details belong only to Form 24Q of Q4");
                break;
            default:
                if (sd != null) expect(line, f, 3, sd[3], "Salary detail serial number");
        }
    }

    void endChallan() {
        if (cd == null) return;
        expect(cdLine, cd, 4, inChallan, "Count of deductee records");
        for (int i = 0; i < 5; i++) {
            if (declared[i].compareTo(sums[i]) != 0)
                error(cdLine, "CD", "Field " + (CD_SUMS[i] + 1) + " is " + cd[CD_SUMS[i]] + ", the deductee records give " + sums[i].toPlainString());
        }
        deducted = deducted.add(sums[3]);
        cd = null;
    }

    void expect(int ln, String[] f, int i, Object want, String what) {
        BigDecimal a = num(f[i]), b = num("" + want);
        if (a == null || b == null || a.compareTo(b) != 0) error(ln, f[1], what + " (field " + (i + 1) + ") is '" + f[i] + "', expected " + want);
    }

    void same(int ln, String[] f, int i, BigDecimal want, String what) {
        BigDecimal a = num(f[i]);
        if (a != null && a.compareTo(want) != 0) error(ln, f[1], "Field " + (i + 1) + " is " + f[i] + ", " + what + " " + want.toPlainString());
    }

    BigDecimal amount(String[] f, int i) {
        BigDecimal v = num(f[i]);
        if (v == null) error(line, f[1], "Field " + (i + 1) + " '" + f[i] + "' is not an amount");
        return v == null ? BigDecimal.ZERO : v;
    }

    void error(int ln, String rec, String what) {
        errors.add(new String[] {"" + ln, rec, what});
    }

    static BigDecimal num(String s) {
        try {
            return s.trim().isEmpty() ? BigDecimal.ZERO : new BigDecimal(s.trim());
        } catch (NumberFormatException e) {
            return null;
        }
    }

    static String challan(String bsr, String date, String serial, String amount) {
        return bsr.trim() + "^" + date.trim() + "^" + serial.trim().replaceFirst("^0+(?=.)", "") + "^" + num(amount).stripTrailingZeros().toPlainString();
    }

    static void page(Path p, String title, String[] head, List<String[]> rows) throws IOException {
        StringBuilder h = new StringBuilder("<html><head><title>" + esc(title) + "</title></head><body><h2>" + esc(title) + "</h2><table border=\"1\"><tr>");
        for (String c : head) h.append("<th>").append(c).append("</th>");
        for (String[] r : rows) {
            h.append("</tr>\n<tr>");
            for (String c : r) h.append("<td>").append(esc(c)).append("</td>");
        }
        Files.write(p, h.append("</tr></table></body></html>\n").toString().getBytes(ISO_8859_1));
    }

    static String esc(String s) {
        return s.replace("&", "&amp;").replace("<", "&lt;").replace(">", "&gt;");
    }

    // A one-page PDF of the title and the label: value lines in Helvetica.
    static byte[] pdf(String title, List<String[]> rows) {
        StringBuilder c = new StringBuilder("BT /F1 11 Tf 50 800 Td 18 TL\n(" + pdfText(title) + ") Tj T*\n");
        for (String[] r : rows) c.append("(").append(pdfText(r[0] + ": " + r[1])).append(") '\n");
        c.append("ET");
        String[] obj = {"<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>", "<< /Length " + c.length() + " >>\nstream\n" + c + "\nendstream"};
        StringBuilder p = new StringBuilder("%PDF-1.4\n"), xref = new StringBuilder("xref\n0 6\n0000000000 65535 f \n");
        for (int i = 0; i < obj.length; i++) {
            xref.append(String.format("%010d 00000 n \n", p.length()));
            p.append(i + 1).append(" 0 obj\n").append(obj[i]).append("\nendobj\n");
        }
        int start = p.length();
        p.append(xref).append("trailer\n<< /Size 6 /Root 1 0 R >>\nstartxref\n").append(start).append("\n%%EOF\n");
        return p.toString().getBytes(ISO_8859_1);
    }

    static String pdfText(String s) {
        return s.replace("\\", "\\\\").replace("(", "\\(").replace(")", "\\)");
    }
}
