#!/usr/bin/env bash
# 启动与测试脚本
#   ./run.sh build              编译全部
#   ./run.sh books [端口]       Books 站点（默认 8081），含数据库
#   ./run.sh news [端口]        新闻系统站点（默认 8082），含数据库
#   ./run.sh examples [端口]    控件示例站点（默认 8083），含数据库
#   ./run.sh test               编译，启动数据库与三个站点，跑全部测试，再全部停掉
#   ./run.sh db                 只启动数据库（MariaDB 与 SQL Server 替身），直到停止
#   ./run.sh serve 名 根目录 端口  只启动一个站点（不编译、不启动数据库），直到停止
set -u
cd "$(dirname "$0")"
TOP=$PWD
RUN=$TOP/.run
MARIADB_PORT=${MARIADB_PORT:-3307}
export MARIADB_PORT MONO_IOMAP=all
mkdir -p "$RUN"
PIDS=()

stop_all() {
	for p in "${PIDS[@]}"; do kill "$p" 2>/dev/null; done
	wait 2>/dev/null
}
trap stop_all EXIT
trap 'exit 130' INT TERM

build() {
	dotnet build WelmeFen.slnx -nologo -v q -clp:ErrorsOnly || exit 1
	if [ -d stubs/SqlServer ]; then
		dotnet build stubs/SqlServer -nologo -v q -clp:ErrorsOnly -o "$RUN/sqlserver" || exit 1
	fi
}

# MariaDB（私有数据目录），加载各站点的建库脚本，再启动 SQL Server 替身
start_db() {
	local data=$RUN/mariadb sock=$RUN/mariadb.sock
	if [ ! -d "$data/mysql" ]; then
		rm -rf "$data"
		mariadb-install-db --user=root --datadir="$data" --lower-case-table-names=1 \
			--auth-root-authentication-method=normal >"$RUN/mariadb-install.log" 2>&1 || { cat "$RUN/mariadb-install.log"; exit 1; }
	fi
	mariadbd --no-defaults --user=root --datadir="$data" --socket="$sock" --port="$MARIADB_PORT" \
		--bind-address=127.0.0.1 --skip-name-resolve --lower-case-table-names=1 \
		--character-set-server=utf8mb4 --collation-server=utf8mb4_general_ci \
		--log-error="$RUN/mariadb.err" --pid-file="$RUN/mariadb.pid" &
	PIDS+=($!)
	for i in $(seq 60); do mariadb --no-defaults -uroot -S "$sock" -e 'select 1' >/dev/null 2>&1 && break; sleep 0.5; done
	mariadb --no-defaults -uroot -S "$sock" <<-'SQL' || exit 1
		DROP USER IF EXISTS ''@'localhost';
		CREATE USER IF NOT EXISTS 'sa'@'%' IDENTIFIED BY '';
		GRANT ALL ON *.* TO 'sa'@'%' WITH GRANT OPTION;
		CREATE USER IF NOT EXISTS 'TestProcedure.User'@'%' IDENTIFIED BY 'YOUR_PASSWORD';
	SQL
	for f in */Database/*.sql; do
		[ -f "$f" ] || continue
		mariadb --no-defaults -uroot -S "$sock" --default-character-set=utf8mb4 <"$f" || { echo "加载 $f 失败"; exit 1; }
	done
	if [ -f "$RUN/sqlserver/SqlServer.dll" ]; then
		dotnet "$RUN/sqlserver/SqlServer.dll" >"$RUN/sqlserver.log" 2>&1 &
		PIDS+=($!)
		for i in $(seq 40); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.5; done
	fi
}

# nginx 在回环端口上，把所有请求交给 fastcgi-mono-server4
start_site() {
	local name=$1 root=$TOP/$2 port=$3 fport=$(($3 + 1000))
	cat >"$RUN/nginx-$name.conf" <<-EOF
		worker_processes 1;
		daemon off;
		pid $RUN/nginx-$name.pid;
		error_log $RUN/nginx-$name.err;
		events { worker_connections 64; }
		http {
			access_log off;
			client_max_body_size 20m;
			client_body_temp_path $RUN/nginx-$name-body;
			fastcgi_temp_path $RUN/nginx-$name-fcgi;
			server {
				listen 127.0.0.1:$port;
				location / {
					include /etc/nginx/fastcgi_params;
					fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
					fastcgi_param PATH_INFO "";
					fastcgi_pass 127.0.0.1:$fport;
					root $root;
				}
			}
		}
	EOF
	fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fport >"$RUN/mono-$name.log" 2>&1 &
	PIDS+=($!)
	nginx -c "$RUN/nginx-$name.conf" &
	PIDS+=($!)
	for i in $(seq 60); do (exec 3<>/dev/tcp/127.0.0.1/$fport) 2>/dev/null && break; sleep 0.5; done
	echo "$name: http://127.0.0.1:$port/"
}

site() {
	build
	start_db
	start_site "$@"
	wait
}

case "${1:-}" in
	build) build ;;
	books) site books Books/src "${2:-8081}" ;;
	news) site news WelmeFen.NS.Web/src "${2:-8082}" ;;
	examples) site examples examples "${2:-8083}" ;;
	db) start_db; echo "db: 127.0.0.1:1433"; wait ;;
	serve) start_site "$2" "$3" "$4"; wait ;;
	test)
		build
		dotnet build tests -nologo -v q -clp:ErrorsOnly || exit 1
		rm -rf "$RUN/mariadb"
		start_db
		start_site books Books/src 8081
		start_site news WelmeFen.NS.Web/src 8082
		[ -d examples ] && start_site examples examples 8083
		mono "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/bin/Tests.dll -parallel none "${@:2}" | tee "$RUN/xunit.log"
		rc=${PIPESTATUS[0]}
		# 总结行：N passed, N failed
		sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\).*/\1 \2 \3/p' "$RUN/xunit.log" |
			while read -r t e f; do echo "tests: $((t - e - f)) passed, $((e + f)) failed"; done
		exit $rc
		;;
	*) sed -n '2,9p' "$0"; exit 2 ;;
esac
